/*
 * Describes one scheduled fielder movement: the kind of action, when it starts, where it ends and
 * when it ends. The constructor computes every value once through Setup. Setup switches on the
 * action type and flattens the target to ground height. It then sets endTime to startTime plus a
 * travel time from DFieldFormationFunction or plus a fixed duration from DDefine. needPlayAction
 * starts true and NeverPlayAfter starts at float.MaxValue.
 */
using Match;
using UnityEngine;

public class DFieldFormationBehaviour {  

	public FIELD_FORMATION_BEHAVIOUR actionType;
    public DPlayer                  Player;
	public float					startTime;					//どのくらい遅い動き出す時間
	public Vector3					endPos;						//終了の位置
    /// <summary>
    /// Only the switch cases that assign endTime give it a value. Base_Ready, Look_Hit_Ball,
    /// Stop_Dash_To_Ball and Go_Dugout leave it untouched in Setup.
    /// </summary>
    public float					endTime	;					//このActionの終了の時間（デフォルトはfloat.MaxValueしてのエンドに設置しないことだ物理的に終わらない）
    public float					NeverPlayAfter;

    public bool needPlayAction;						//選手の役割(時間になったの時にその動きを移動することかどうか)

	//---------野手の行動を配置する時間の関数---------
	//int 		player			:どの選手	
	//vector3	targetPos		:ボールの着弾地点など（終了時の位置を決める時に使う）
	//float 	StartTime		:開示する時間（ローカルタイム、ベースタイム、ロジックタイムなどなど）


    public DFieldFormationBehaviour(DPlayer p, FIELD_FORMATION_BEHAVIOUR action, Vector3 targetPos, float StartTime)
    {
        Setup(p, action, targetPos, StartTime);
    }

	//------------------------------
	// 　野手の行動を配置する時間の関数
	// Member :
	//・int 		player			:
	//・vector3	targetPos		:ボールの着弾地点など（終了時の位置を決める時に使う）
	//・float 	StartTime		:開示する時間（ローカルタイム、ベースタイム、ロジックタイムなどなど）
	//------------------------------
    private void Setup(DPlayer p, FIELD_FORMATION_BEHAVIOUR action, Vector3 targetPos, float StartTime)
    {
        NeverPlayAfter = float.MaxValue;
        // Only the local parameter is changed, so endPos is placed at ground level while the
        // caller's vector stays as it was.
        targetPos.y = 0f;
        needPlayAction = true;
        Player = p;
        actionType = action;
        startTime = StartTime;

        switch (actionType)
        {

            /* ----- 距離を計算し、上限以下なら全力、以上ならジョグする -------- */
            case FIELD_FORMATION_BEHAVIOUR.Cover_To_Base:
                // A zero or negative start becomes the 0.1 s default cover delay. A positive start
                // is kept as given.
                if (startTime <= 0f)
                {
                    startTime = DDefine.Default_Base_Cover_Delay;
                }

                // Within 1 m of the target the fielder stays in place, and endTime equals
                // startTime, so the move takes no time. From 1 m on, the end point comes from
                // MatchUtility.ExtendVector with -1. The travel time then uses the player's
                // distance-dependent safe speed.
                if (Vector3.Distance(Player.FootStepPos, targetPos) < 1f)
                {
                    endPos = Player.FootStepPos;
                    endTime = startTime;
                }
                else
                {
                    endPos = MatchUtility.ExtendVector(Player.FootStepPos, targetPos, -1f);
                    endTime = startTime + DFieldFormationFunction.Calc_SafeZoneSpeed(Player.GetFootStepPos(), endPos, Player);
                }

                break;


            /* ----- 距離を計算し、上限以下なら全力、以上ならジョグする -------- */
            case FIELD_FORMATION_BEHAVIOUR.Cover_Near_Base:
                if (startTime <= 0f)
                {
                    startTime = DDefine.Default_Base_Cover_Delay;
                }
                endPos = targetPos;
                endTime = startTime + DFieldFormationFunction.Calc_SafeZoneSpeed(Player.GetFootStepPos(), endPos, Player);
                break;


            /* ----- 全力ベースカバーの計算-------- */
            case FIELD_FORMATION_BEHAVIOUR.Cover_To_Base_Full_Speed:
                // No start delay is substituted here. With startTime 0.5 and 10 m to cover at
                // Base_Cover_Speed_Best 5 m/s, endTime is 0.5 + 2 = 2.5.
                endPos = targetPos;
                endTime = startTime + DFieldFormationFunction.Calc_SpeedBaseCover(Player.GetFootStepPos(), endPos);
                break;


            /* ----- ランナーに接近すること -------- */
            case FIELD_FORMATION_BEHAVIOUR.Approching_Base:
                endPos = targetPos;
                // The duration is fixed: endTime is always startTime + 0.5 s, whatever the
                // distance.
                endTime = startTime + DDefine.Approching_Base_Time;
                break;


            /* ----- 準備ポジションにある場合 -------- */
            case FIELD_FORMATION_BEHAVIOUR.Base_Ready:
                // Only startTime, actionType and the flags are set. endPos and endTime are not
                // assigned for this action.
                break;


            /* ----- 打球をみるアクション -------- */
            case FIELD_FORMATION_BEHAVIOUR.Look_Hit_Ball:
                if (startTime <= 0f)
                {
                    startTime = DDefine.Default_Base_Cover_Delay;
                }
                break;



            /* ----- ジョグでカバーすること -------- */
            case FIELD_FORMATION_BEHAVIOUR.Jog_Near_Base:
                // Travel time uses Base_Cover_Speed_Walk, 2.5 m/s. For 10 m starting at time 1,
                // endTime is 1 + 4 = 5.
                endPos = targetPos;
                endTime = startTime + DFieldFormationFunction.Calc_WalkBaseCover(Player.GetFootStepPos(), endPos);
                break;


            /* ----- 歩いてカバーすること -------- */
            case FIELD_FORMATION_BEHAVIOUR.Walk_Near_Base:
                // WalkSpeed is 1.2 m/s, so 6 m takes 5 s.
                endPos = targetPos;
                endTime = startTime + DFieldFormationFunction.Calc_Walk(Player.GetFootStepPos(), endPos);
                break;


            /* ----- 全力に近い速さで打球処理をすること -------- */
            case FIELD_FORMATION_BEHAVIOUR.Dash_To_Ball:
                if (startTime <= 0f)
                {
                    startTime = DDefine.Default_Base_Cover_Delay;
                }

                endPos = targetPos;
                endTime = startTime + DFieldFormationFunction.Calc_SafeZoneSpeed(Player.GetFootStepPos(), endPos, Player);
                break;


            /* ----- 全力で打球処理をすること -------- */
            case FIELD_FORMATION_BEHAVIOUR.Hustle_To_Ball:
                // Unlike the other ball actions, a non-positive start is clamped to 0 instead of
                // being replaced by the 0.1 s delay, so the run begins at once.
                if (startTime <= 0f)
                {
                    startTime = 0f;
                }
                endPos = targetPos;
                endTime = startTime + DFieldFormationFunction.Calc_SafeZoneSpeed(Player.GetFootStepPos(), endPos, Player);
                break;


            /* ----- 全力で打球処理をする待ち -------- */
            case FIELD_FORMATION_BEHAVIOUR.Hustle_To_Ball_Action:
                endPos = targetPos;
                // A fixed one-second window after startTime, independent of distance.
                endTime = startTime + 1f;
                break;


            /* ----- 全力前進ダッシュの威力をとめること -------- */
            case FIELD_FORMATION_BEHAVIOUR.Stop_Dash_To_Ball:
                // Only the end point is set; endTime is not assigned for this action.
                endPos = targetPos;
                break;


            /* ----- リレーする場所まで移動すること -------- */
            case FIELD_FORMATION_BEHAVIOUR.Move_To_Relay:
                if (startTime <= 0f)
                {
                    startTime = DDefine.Default_Base_Cover_Delay;
                }
                endPos = targetPos;
                endTime = startTime + DFieldFormationFunction.Calc_SafeZoneSpeed(Player.GetFootStepPos(), endPos, Player);
                break;


            /* ----- 守備位置に戻ること -------- */
            case FIELD_FORMATION_BEHAVIOUR.Move_To_Defense_Position:
                // Uses the same 2.5 m/s rate as Jog_Near_Base.
                endPos = targetPos;
                endTime = startTime + DFieldFormationFunction.Calc_WalkBaseCover(Player.GetFootStepPos(), endPos);
                break;


            /* ----- 球審がゲームセットを宣言するまでは、ベンチに戻ってこない -------- */
            case FIELD_FORMATION_BEHAVIOUR.Go_Dugout:
                // Only the end point is set; endTime is not assigned for this action.
                endPos = targetPos;
                break;
        }
    }



}
