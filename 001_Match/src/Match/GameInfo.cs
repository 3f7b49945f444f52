using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	//-- Desc : the state of the match in play: inning, counts, score board, and the data of the current pitch, swing and result
	public class GameInfo
	{
		public const int MaxHoldCount = 3;		//!< pick-off attempts allowed per at-bat

		//-- Desc : steals of the current pitch, per runner (index 1 : 1B runner ... 3 : 3B runner)
		public class StealInfo
		{
			public bool[] isSteal = new bool[4];
			public float[] delayTime = new float[4];		//!< seconds before the runner starts

			public bool steal1Bto2B { get { return isSteal[1]; } set { isSteal[1] = value; } }
			public bool steal2Bto3B { get { return isSteal[2]; } set { isSteal[2] = value; } }
			public bool steal3BtoHome { get { return isSteal[3]; } set { isSteal[3] = value; } }
			public float stealDelayTime1Bto2B { get { return delayTime[1]; } set { delayTime[1] = value; } }
			public float stealDelayTime2Bto3B { get { return delayTime[2]; } set { delayTime[2] = value; } }
			public float stealDelayTime3BtoHB { get { return delayTime[3]; } set { delayTime[3] = value; } }

			public bool isStealState { get { return steal1Bto2B || steal2Bto3B || steal3BtoHome; } }

			public void Reset()
			{
				for (int i = 0; i < isSteal.Length; ++i)
				{
					isSteal[i] = false;
					delayTime[i] = 0f;
				}
			}
		}

		public GameInfo()
		{
			gameScore = new GameScoreboard();
			stealInfo = new StealInfo();
			listPitching = new List<PitchingData>();
			ResetResult();
		}

		#region match
		public bool mainClient;						//!< this client runs the match (local game, or the deciding side of a net game)
		public MatchStatus matchStatus;
		public bool pause;
		public bool isMyPause;
		public bool isOtherPause;
		public PlayStyle playStyle;
		public bool isWithDH;
		public bool isAllStar;
		public bool isTieBreaking;
		public bool isPlacementMatch;
		public int inningLimit;						//!< last inning that may be played (extra innings)
		public int finishInning;						//!< regular last inning
		public InningType finishInningType;
		public float playerStatusTime;
		public float changePlayerTime;
		public float hrModeStartTime;

		public GameScoreboard gameScore { get; private set; }
		private int curInning;
		public int inning { get { return curInning; } set { curInning = value; gameScore.SetInning(value); } }
		public InningType inningType { get; private set; }
		public int inningScore { get; private set; }		//!< runs of the current half inning
		public int outCount { get; private set; }
		public int strikeCount { get; private set; }
		public int ballCount { get; private set; }
		public int remainHoldCount { get; private set; }
		public int awayScore { get { return gameScore.awayScore; } }
		public int homeScore { get { return gameScore.homeScore; } }
		#endregion

		#region pitch
		public int pitchTID;
		public PitchType pitcherSelectPitch;
		public Vector2 pitchPos;
		public Vector2 pitchIndicatorPos;
		public Vector2 pitchIndicatorStartPos;
		public PitchRelease pitchRelease;
		public float releaseRatio;
		public float throwForce;
		public float ballSpeed;
		public float ballSpeedRatio;
		public float ballMovement;
		public CarelessPitchType carelessPitch;
		public bool wildPitch;
		public Vector3 wildPitchStartPos;
		public float wildPitchLHDegeree;
		public float wildPitchLRDegeree;
		public float wildPitchPower;
		public bool isPitchStart;
		public float pitchAndStealTime;
		public BaseType holdBase;
		public StealInfo stealInfo { get; private set; }
		public bool isSteal { get { return stealInfo.isStealState; } }
		public List<PitchingData> listPitching { get; private set; }
		public strikezoneArea strikezoneType;
		#endregion

		#region swing
		public bool batterFirstBall;
		public bool aiSwing;
		public bool aiBunt;
		public float aiHitTiming;
		public bool isBuntReady;
		public BuntType buntType;
		public bool isSwing;
		public batter_swing swingType;
		public SwingTiming swingTiming;
		public Vector2 predictionPos;
		public float predictionBoxSize;
		public bool isPredictionHit;
		public Vector2 hitIndicatorPos;
		public Vector2 autoTrackingPos;
		public float hitRatio;
		public bool isFixedHit;
		public bool isContactMiss;
		#endregion

		#region result
		public HitResult hitResult;
		public TurnResult turnResult;
		public bool isHit;
		public bool isFoul;
		public bool isHitByPitch;
		public bool isIBB;
		public Vector3 hitPos;
		public float LHValue;
		public float LRValue;
		public float hitForce;
		public float impactDistance;
		public bool hitSlice;
		public float sliceAngle;
		public float slicePoint;
		public bool isAttackThrowEnd;
		public float errorTunnelChance;
		public float errorFumbleChance;
		public float errorLRDegeree;
		public byte errorLHDegeree;
		public byte errorPower;
		#endregion

		//-- Desc : a new match from its settings
		public void Reset(SetInfo setInfo)
		{
			int startInning = Mathf.Max(1, setInfo.startInning);
			finishInning = Mathf.Max(startInning, setInfo.endInning);
			finishInningType = InningType.Bottom;
			inningLimit = finishInning >= 9 ? Mathf.Max(finishInning, 12) : finishInning;		// extra innings up to the 12th (a tie-break from the 10th too), as the stadium's 12 innings of light
			isWithDH = setInfo.isWithDH;
			isAllStar = setInfo.isAllStar;
			isTieBreaking = setInfo.isTieBreaking;
			isPlacementMatch = setInfo.isPlacementMatch;
			playStyle = setInfo.playStyle;

			gameScore.Reset(startInning, inningLimit);
			curInning = startInning;
			inningType = InningType.Top;
			inningScore = 0;
			outCount = strikeCount = ballCount = 0;
			matchStatus = MatchStatus.Init;
			pause = isMyPause = isOtherPause = false;
			ClearPitchingData();
			ResetResult();
		}

		//-- Desc : clears what one pitch left (result, swing, steal, hold)
		public void ResetResult()
		{
			hitResult = HitResult.None;
			turnResult = TurnResult.Max;
			isHit = isFoul = isHitByPitch = isIBB = false;
			isSwing = aiSwing = aiBunt = false;
			swingType = batter_swing.none;
			swingTiming = SwingTiming.Normal;
			hitPos = Vector3.zero;
			LHValue = LRValue = hitForce = impactDistance = 0f;
			hitSlice = false;
			sliceAngle = slicePoint = 0f;
			hitRatio = 0f;
			isPredictionHit = false;
			isContactMiss = false;
			isAttackThrowEnd = false;
			isPitchStart = false;
			carelessPitch = CarelessPitchType.Max;
			wildPitch = false;
			holdBase = BaseType.Max;
			stealInfo.Reset();
		}

		public void SetInning(int value) { inning = value; }
		public void SetInningType(InningType type) { inningType = type; gameScore.SetInningType(type); }

		//-- Desc : top → bottom, bottom → top of the next inning; the counts start again
		public void ChangeInning()
		{
			if (inningType == InningType.Top)
			{
				inningType = InningType.Bottom;
			}
			else
			{
				inningType = InningType.Top;
				++curInning;
			}
			gameScore.ChangeInning();
			inningScore = 0;
			outCount = strikeCount = ballCount = 0;
			ResetHoldCount();
		}

		//-- Desc : runs for the side batting in half type (Max : the side batting now)
		public void AddScore(int score, InningType type)
		{
			if (type == InningType.Max) type = inningType;
			if (score == 0) return;
			gameScore.AddScore(score, type);
			if (type == inningType) inningScore += score;
		}

		public void IncStrikeCount() { ++strikeCount; }
		public void IncBallCount() { ++ballCount; }
		public void IncOutCount() { ++outCount; }
		public void SetStrikeCount(int count) { strikeCount = count; }
		public void SetBallCount(int count) { ballCount = count; }
		public void SetOutCount(int count) { outCount = count; }

		public void ResetHoldCount() { remainHoldCount = MaxHoldCount; }
		public void DecHoldCount() { if (remainHoldCount > 0) --remainHoldCount; }

		//-- Desc : the swing met the ball (normal, power or home-run swing) and it is not a foul
		public bool IsHit(batter_swing swing, bool foul)
		{
			return swing >= batter_swing.hit_normal && swing <= batter_swing.hit_homerun_2 && !foul;
		}

		//-- Desc : the at-bat ended with this pitch
		public bool IsNextBatter()
		{
			if (isHit && !isFoul) return true;
			switch (hitResult)
			{
				case HitResult.HitByPitch:
				case HitResult.Balls:
				case HitResult.StrikeOut:
				case HitResult.FlyOut:
				case HitResult.BuntOut:
				case HitResult.SacrificeFly:
				case HitResult.SacrificeBunt:
				case HitResult.GroundBall:
				case HitResult.GroundDouble:
				case HitResult.Homerun:
					return true;
			}
			return outCount >= 3;
		}

		//-- Desc : at the end of a turn the count starts again for a new batter
		public void ProcessTurnEnd()
		{
			if (IsNextBatter())
			{
				ballCount = 0;
				strikeCount = 0;
				ResetHoldCount();
			}
		}

		//-- Desc : the home side leads after the top of the last inning, a half of the last inning (or later) ends with a leader,
		//          the home side goes ahead in the bottom of the last inning, or the inning limit is played out
		public bool IsGameEnd()
		{
			if (inning < finishInning) return false;
			bool halfOver = outCount >= 3;
			if (inningType == InningType.Top)
				return halfOver && homeScore > awayScore;
			if (homeScore > awayScore) return true;
			if (!halfOver) return false;
			return awayScore != homeScore || inning >= inningLimit;
		}

		public void AddPitchingData(Vector3 zeroPos)
		{
			listPitching.Add(new PitchingData(pitchTID, zeroPos, hitResult));
		}

		public void ClearPitchingData()
		{
			listPitching.Clear();
		}
	}
}
