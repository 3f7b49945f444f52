/*
 * Times the direction of one match moment. PlayDirection records the type, handedness and player,
 * looks up that type's length in IngameDirectionInfoTBL, and restarts the clock. Update adds frame
 * time while a type is set, and isPlaying compares the elapsed time against the length. Clear,
 * which Initialize also runs, sets everything back to None so that Update stops counting.
 */
using UnityEngine;

namespace Match
{
	//-- Desc : plays the direction of a moment of the match (line-ups, admissions, strike-outs, home runs ...)
	//          and tells how long it runs; the play modules wait for directionTime
	public class GameDirection
	{
		private const float DefaultTime = 2f;		//!< seconds of a direction without a table time

		public IngameDirectionType curDirection { get; private set; }
		public bool isLeft { get; private set; }						//!< left-handed player of the direction
		public E_PLAYER_POSITION targetRole { get; private set; }		//!< player of the direction
		public float directionTime { get; private set; }				//!< length of the current direction
		public float playTime { get; private set; }					//!< time it has run
		/// <summary>
		/// Goes false once playTime reaches directionTime, but the type stays set and Update keeps
		/// adding time until Clear or the next PlayDirection.
		/// </summary>
		public bool isPlaying { get { return curDirection != IngameDirectionType.None && playTime < directionTime; } }

		public void Initialize()
		{
			Clear();
		}

		public void Clear()
		{
			curDirection = IngameDirectionType.None;
			isLeft = false;
			targetRole = E_PLAYER_POSITION.ePP_NONE;
			directionTime = 0f;
			playTime = 0f;
		}

		/// <summary>
		/// Shorthand for a direction tied to a player with no handedness, so isLeft ends up false.
		/// </summary>
		public void PlayDirection(IngameDirectionType type, E_PLAYER_POSITION role)
		{
			PlayDirection(type, false, role);
		}

		/// <summary>
		/// A new call replaces any direction still running and starts its clock from zero; for
		/// example, Homerun_L with left true gets the table's home run time.
		/// </summary>
		public void PlayDirection(IngameDirectionType type, bool left = false, E_PLAYER_POSITION role = E_PLAYER_POSITION.ePP_NONE)
		{
			curDirection = type;
			isLeft = left;
			targetRole = role;
			directionTime = GetTime(type);
			playTime = 0f;
		}

		public void Update()
		{
			// No time accrues without a direction, so playTime stays 0 after Clear.
			if (curDirection == IngameDirectionType.None) return;
			playTime += Time.deltaTime;
		}

		private static float GetTime(IngameDirectionType type)
		{
			// Left and right variants share one table entry, as do the four home run score steps
			// and all the player changes.
			switch (type)
			{
				case IngameDirectionType.Lineup_Def: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionDefenseLineupInfoTime);
				case IngameDirectionType.Lineup_Att: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionAttackLineupInfoTime);
				case IngameDirectionType.PitcherAdmission_L:
				case IngameDirectionType.PitcherAdmission_R: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionPitcherAdmissionTime);
				case IngameDirectionType.BatterAdmission_L:
				case IngameDirectionType.BatterAdmission_R: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionBatterAdmissionTime);
				case IngameDirectionType.Homerun_L:
				case IngameDirectionType.Homerun_R: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionHomerunTime);
				case IngameDirectionType.HomeRun_Score1:
				case IngameDirectionType.HomeRun_Score2:
				case IngameDirectionType.HomeRun_Score3:
				case IngameDirectionType.HomeRun_Score4: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionScoreTime);
				case IngameDirectionType.ChangeInning: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionChangeInningTime);
				case IngameDirectionType.ChangePitcher_L:
				case IngameDirectionType.ChangePitcher_R:
				case IngameDirectionType.ChangeCatcher:
				case IngameDirectionType.ChangeDefender:
				case IngameDirectionType.ChangeBatter_L:
				case IngameDirectionType.ChangeBatter_R:
				case IngameDirectionType.ChangeRunner: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionChangePlayerTime);
				case IngameDirectionType.GameEnd: return IngameDirectionInfoTBL.GetPlayTime(IngameDirectionInfo.DirectionGameEndTime);
			}
			// Types the switch does not list, None included, get two seconds; a None direction
			// still never plays, because isPlaying checks the type first.
			return DefaultTime;
		}
	}
}
