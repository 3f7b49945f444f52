/// <summary>
/// 정수기록에 대한 큰 플레이 단위 (시즌,경기)-포인트 체크 클래스
/// </summary>
public class Int32RecordPoint
{
	public Int32RecordPoint(){ }

	public bool IsRange(int value){
		if( minValue <= value && value <= maxValue ){ return true; }
		return false;
	}
	public int minValue;
	public int maxValue;
	public int point;

}

/// <summary>
/// 정수기록에 대한 큰 플레이 단위 (시즌,경기)-포인트 체크 클래스 Point들의 Collection 클래스
/// </summary>
public class Int32RecordPointList
{
	private System.Collections.Generic.List<Int32RecordPoint> lstPoint =
		new System.Collections.Generic.List<Int32RecordPoint>();

	public int Count{ get { return lstPoint.Count; } }
	public void Add( Int32RecordPoint point ){ lstPoint.Add(point); }
	public void Clear(){ lstPoint.Clear(); }
	public int GetPoint( int value ){
		foreach (Int32RecordPoint item in lstPoint ){
			if (item.IsRange(value)){ return item.point; }
		}
		return 0;
	}
}

/// <summary>
/// 실수기록에 대한 큰 플레이 단위 (시즌,경기)-포인트 체크 클래스
/// </summary>
public class FloatRecordPoint
{
	public FloatRecordPoint(){ }

	public bool IsRange(float value){
		if( minValue <= value && value < maxValue ){ return true; }  // 소수점 방지용 에러 범위는 꼬리를 빼고 비교
		return false;
	}
	public float minValue;
	public float maxValue;
	public int point;

}

/// <summary>
/// 실수기록에 대한 큰 플레이 단위 (시즌,경기)-포인트 체크 클래스 Point들의 Collection 클래스
/// </summary>
public class FloatRecordPointList
{
	private System.Collections.Generic.List<FloatRecordPoint> lstPoint =
		new System.Collections.Generic.List<FloatRecordPoint>();

	public int Count{ get { return lstPoint.Count; } }
	public void Add( FloatRecordPoint point ){ lstPoint.Add(point); }
	public void Clear(){ lstPoint.Clear(); }
	public int GetPoint( float value ){
		foreach (FloatRecordPoint item in lstPoint ){
			if (item.IsRange(value)){ return item.point; }
		}
		return 0;
	}
}
