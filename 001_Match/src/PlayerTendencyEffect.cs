/**
	@file PlayerTendencyEffect.cs
	@brief 選手に影響を与えている特性の、効果を計算する。
*/
public class PlayerTendencyEffect
{
    public	Batter	batter;
	
	/**
		@brief コンストラクタ
	*/
	public PlayerTendencyEffect()
	{
		batter = new Batter();
	}

	/**
		@brief リセット
	*/
	public void Reset()
	{
	}

	/**
		@class Data
		@brief 共通クラス
	*/
	public class Data<T>
	{
		public int[]	stat;

		public Data()
		{
			stat = new int[21];
		}

		public virtual void Inclusive(T data)
        {

        }
	}

	/**
		@class Batter
		@brief バッターの時に算出する効果
	*/
	public class Batter : Data<Batter>
    {
        public int a;
        public int b;

		public Batter():
		base()
        {			
		}

		public override void Inclusive(Batter data)
        {

        }
    }

	/**
		@class Pitcher
		@brief ピッチャーの時に算出する効果
	*/
	public class Pitcher : Data<Pitcher>
    {
		public Pitcher():
		base()
		{
		}
    }

	/**
		@class Runner
		@brief ランナーの時に算出する効果
	*/
	public class Runner : Data<Runner>
    {
		public Runner():
		base()
		{
		}
    }

	/**
		@class Defender
		@brief 守備の時に算出する効果
	*/
	public class Defender : Data<Defender>
    {
		public Defender():
		base()
		{
		}
    }
}
