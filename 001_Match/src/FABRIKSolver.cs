/*
 * Bends a joint chain in place so its tip reaches a target. Index 0 is the tip, the last index is
 * the base, and boneLengths[i] spans positions[i] to positions[i+1]. An out-of-reach target gets a
 * straight chain pointed at it. Otherwise alternating passes pull the tip onto the target and pin
 * the base back, until either end lies within the error distance or the iterations run out.
 */
using UnityEngine;

public static class FABRIKSolver
{

    //
    // 솔버 객체의 역행좌표 해석(Inverse Kinematics)을 수행합니다.
    // 
    // \param iterationNumbers: 실행 루틴 수
    // \param errorDistToStopSolving: 오차 거리가 범위에 있을 때 해결을 중단 함
    public static void SolveFabrik(
    ref Vector3[] positions,
            ref float[] boneLengths,
            Vector3 ikTarget,
            float ikChainLength,
            byte iterationNumbers,
            float errorDistToStopSolving = 0.01f)
    {
        int index = positions.Length - 1;

        // 대상에 도달하지 못한 경우(첫 번째 단계)
        //
        // Distance from base to target
        float distToTarget = (ikTarget - positions[index]).magnitude;

        // CASE:1 Target is not reachable
        if (distToTarget > ikChainLength)
        {
            // Direction to target from shoulder(positions[3])
            Vector3 dirToTarget = (ikTarget - positions[index]);
            Vector3 dirToTargetN = dirToTarget.normalized;

            // Lays each joint out from the base along the target direction at its bone length, so
            // the tip falls short of the target.
            for (int i = index - 1; i >= 0; i--)
            {
                positions[i] = positions[i + 1] + dirToTargetN * boneLengths[i];
            }

            return;
        }




        // CASE:2 Target is reachable
        // 대상에 도달 한 경우(두 번째 단계)
        //
        Vector3 originLastPosition = positions[index];
        Vector3 translation = Vector3.zero;

        // Now do fabrik magic
        for (byte itr = 0; itr < iterationNumbers; itr++)
        {
            // (1) Set last position == target
            positions[0] = ikTarget;

            // (2) From joint to endEffector
            for (int i = 1; i <= index; i++)
            {
                // Keeps each joint on the line toward its previous place, at exact bone length
                // from its neighbour.
                Vector3 dir = (positions[i] - positions[i - 1]).normalized;
                translation = dir * boneLengths[i - 1];
                positions[i] = positions[i - 1] + translation;
            }

            // Check error difference
            Vector3 diff = positions[index] - originLastPosition;
            // Compares squared distances to avoid a square root.
            if (diff.sqrMagnitude < errorDistToStopSolving * errorDistToStopSolving)
            {
                return;
            }
            // Pins the base back before the return pass, so lengths are rebuilt from it.
            positions[index] = originLastPosition;


            // (3) From endEffector to Joint
            for (int i = index - 1; i >= 0; i--)
            {
                Vector3 dir = (positions[i] - positions[i + 1]).normalized;
                translation = dir * boneLengths[i];
                positions[i] = positions[i + 1] + translation;
            }

            // Check error difference
            if ((positions[0] - ikTarget).sqrMagnitude < errorDistToStopSolving * errorDistToStopSolving)
            {
                return;
            }
        }
    }
}
