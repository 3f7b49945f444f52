// 특성 효과 계산 (TendencyBatter 등): 효과 데이터를 만들어 돌려준다
public interface ITendency<T>
{
	T Execute();
}
