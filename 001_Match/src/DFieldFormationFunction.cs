/*
 * Turns distances between two points into travel times for fielder movement, and picks target
 * points for relay and outfield chase moves. The Calc_ helpers divide straight-line distance
 * either by a DDefine speed or by the player's distance-based safe speed. DFieldFormationBehaviour
 * adds their result to a start time to get an end time.
 */
using UnityEngine;
using Match;

public class DFieldFormationFunction
{

    //------------------------------
    // Member :二つ点の歩行距離からの算出
    //------------------------------

    // 歩く
    public static float Calc_Walk(Vector3 start, Vector3 end)
    {
        return Vector3.Distance(start, end) / DDefine.WalkSpeed;
    }

    // ジョグ
    public static float Calc_SpeedBaseCover(Vector3 start, Vector3 end)
    {
        return Vector3.Distance(start, end) / DDefine.Base_Cover_Speed_Best;
    }
    public static float Calc_WalkBaseCover(Vector3 start, Vector3 end)
    {
        return Vector3.Distance(start, end) / DDefine.Base_Cover_Speed_Walk;
    }
    public static float Calc_SafeZoneSpeed(Vector3 start, Vector3 end, DPlayer p)
    {
        float Dist = Vector3.Distance(start, end);

        // The speed is looked up from the distance itself, so the same player can run a short move
        // and a long move at different rates.
        return (Dist / p.Safe_Speed_By_Dist(Dist));
    }



    //------------------------------
    // Member :ボールを拾いに、選手の位置を計算
    //------------------------------
	public static Vector3 CalcRelayPos( DPlayer relayPlayer, float StartTime, E_PLAYER_POSITION relayTarget, float CatchTime, Vector3 CatchPos ) {

		float 	moveTime = CatchTime - StartTime;
		// A catch time earlier than the start counts as zero movement time. Under one second, the
		// relay player stays where he stands.
		moveTime = (moveTime < 0f) ? 0f : moveTime;
		
		Vector3 relayPos = relayPlayer.FootStepPos;
		Vector3 workPos = Vector3.zero;
		
		if (moveTime < 1f)
		{
			return relayPos;	// 開始地点を返す。
		}
		
		// マウンドからの中継地点を探索
		Vector3		MoundDefaultPos = new Vector3( 0f, 0f, DDefine.Mound_Dist );
		// Two candidates lie on the line between mound and catch point. One is 30 m from the mound
		// toward the catch, the other 30 m from the catch toward the mound.
		Vector3		relayMoundPos	= Vector3.Normalize(CatchPos - MoundDefaultPos) * DDefine.Relay_Dist_From_Mound + MoundDefaultPos;
		Vector3		relayCatcherPos	= Vector3.Normalize(MoundDefaultPos - CatchPos) * DDefine.Relay_Dist_From_Catcher + CatchPos;
		
		// The mound-side candidate is 30 m from the mound whenever the catch is away from the
		// mound, so this picks the catcher-side point when it lies nearer the mound. For a catch
		// 50 m out, that point is 20 m from the mound and is chosen. For a catch 80 m out it would
		// be 50 m away, so the 30 m mound-side point is used.
		if (Vector3.Distance(MoundDefaultPos, relayMoundPos) > Vector3.Distance(MoundDefaultPos, relayCatcherPos ))
		{
			workPos = relayCatcherPos;
		}
		else
		{
			workPos = relayMoundPos;
		}
			
		// 移動できる距離を超える場合は、その手前までにする
		Vector3 predictPos = Vector3.Normalize(workPos - relayPos) * DDefine.Base_Cover_Speed_Slow * moveTime + relayPos;
		
		if (Vector3.Distance(relayPos, predictPos) < Vector3.Distance(relayPos, workPos))
		{
			workPos = predictPos;
		}

		return workPos;
	}

    //------------------------------
    // Member :ボールを拾いに、選手の位置を計算
    //------------------------------
    public static Vector3 CalcOutfielderHustlePos(DPlayer player, BallPhysics ball,  DHitCatchManager hitCatchManager)
    {
        if (hitCatchManager.SetupDone)
        {
            Vector3 hustleVec    = MatchUtility.ExtendVector(Vector3.zero, hitCatchManager.CatchPos, 2f);

            // Beyond 90 m from the origin, a ray is cast at 0.2 m height from the player toward
            // the point on the VisCollision layer, reaching 1 m past it. A hit replaces the target
            // with the hit point, flattened and passed through ExtendVector from the player with
            // -1.
            if (hustleVec.magnitude > 90f)
            {
                RaycastHit  hit;
                Vector3     start   = player.FootStepPos;
                Vector3     end     = hustleVec;
                
                start.y = end.y = 0.2f;
                int layer = PhysicsUtil.MakeLayer(GameObjectLayer.VisCollision);
                if (Physics.Raycast(start, end - start, out hit, Vector3.Distance(start, end) + 1f, layer))
                {
                    hustleVec = hit.point;
                    hustleVec.y = 0f;

                    hustleVec = MatchUtility.ExtendVector(player.FootStepPos, hustleVec, -1f);
                }
            }
                        
            return hustleVec;
        }
        else
        {
            // Without a prepared catch plan, the target is the impact point of the ball's first
            // bounce.
            return ball.GetBallBounceItem(0).GetImpactPos();
        }
    }

}
