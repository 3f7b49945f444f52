/*
 * Converts positions between the game camera, the UGUI camera and screen space, and scales UI
 * sizes against a 1280 by 720 reference. It also classifies player positions and derives pitch and
 * timing values from the ball manager and data tables. Game-camera lookups go through gameCam,
 * which yields null when the game manager or its camera is missing; GameWorldToScreen and
 * ScreenToGameWorld then return zero vectors. WorldToUGUIWorld and UGUIWorldToWorld call gameCam
 * without that check, so they need a live game camera. The ball and pitch helpers read
 * IUtility.gameMgr's ball manager, defense team and game info, so they need a running match.
 */
using System;
using UnityEngine;
using Manage;

namespace Match
{
    public class GameUtil : IUtility
    {
        private static Camera uguiCam
        {
            get
            {
                return UIManager.uiMainMgr.uiCamera;
            }
        }

        /// <summary>
        /// Resolved on every access rather than cached, so callers always see the game manager's
        /// current camera.
        /// </summary>
        private static Camera gameCam
        {
            get
            {
                if (IUtility.gameMgr == null || IUtility.gameMgr.gameCamera == null)
                {
                    return null;
                }

                return IUtility.gameMgr.gameCamera.camera;
            }
        }

        /// <summary>
        /// UI 해상도 대비..
        /// </summary>
        public static float resolutionMax
        {
            get
            {
                // Screen scale against 1280 by 720, taken on the larger axis: 2560x1080 gives
                // max(1.5, 2.0) = 2.0.
                return UnityEngine.Mathf.Max(Screen.height / 720f, Screen.width / 1280f);
            }
        }

        /// <summary>
        /// UI 해상도 대비..
        /// </summary>
        public static float resolutionMin
        {
            get
            {
                // The same ratios on the smaller axis: 2560x1080 gives 1.5. GetStrikeZoneSize
                // divides by this to express screen spans in reference pixels.
                return UnityEngine.Mathf.Min(Screen.height / 720f, Screen.width / 1280f);
            }
        }

        /// <summary>
        /// NGUI 해상도 대비..
        /// </summary>
        public static float resolutionToNGUI
        {
            get
            {
                return 1f;
            }
        }

        /// <summary>
        /// 실세계 해상도 대비..
        /// </summary>
        public static float resolutionToWorld
        {
            get
            {
                // Equals 1 / resolutionMin because each term is the reciprocal of a resolutionMin
                // term; 1920x1080 gives max(0.667, 0.667) = 0.667.
                return UnityEngine.Mathf.Max(720f / (float)Screen.height, 1280f / (float)Screen.width);
            }
        }

        public static Vector3 aiSimulPitchStart = new Vector3(0f, 1.7f, 18f);

        public static Vector2 GameWorldToScreen(Vector3 position)
        {
            if (gameCam == null)
                return Vector2.zero;

            // WorldToScreenPoint's Vector3 is narrowed to Vector2 here and loses its depth, so
            // callers that store the result in a Vector3 get z = 0.
            return gameCam.WorldToScreenPoint(position);
        }

        public static Vector3 ScreenToGameWorld(Vector3 position)
        {
            if (gameCam == null)
                return Vector3.zero;

            // ScreenToWorldPoint reads z as the distance in front of the camera, and a zero z
            // would return the camera's own position, so the camera's absolute z coordinate is
            // used as that depth.
            position.z = Mathf.Abs(gameCam.transform.position.z);

            Vector3 vector = gameCam.ScreenToWorldPoint(position);

            return vector;
        }

        public static Vector3 UGUIWorldToScreen(Vector3 position)
        {
            return uguiCam.WorldToScreenPoint(position);
        }

        public static Vector3 ScreenToUGUIWorld(Vector3 position)
        {
            return uguiCam.ScreenToWorldPoint(position);
        }

        public static Vector3 WorldToUGUIWorld(Vector3 position)
        {
            // Viewport coordinates run from 0 to 1 for any camera, so they carry a point from the
            // game camera's view into the UI camera's view; z is then zeroed to put it on the UI
            // plane.
            Vector3 vector = gameCam.WorldToViewportPoint(position);
            vector = uguiCam.ViewportToWorldPoint(vector);
            vector.z = 0.0f;

            return vector;
        }

        public static Vector3 UGUIWorldToWorld(Vector3 position)
        {
            // Only the UI camera projection sees this z; ScreenToGameWorld replaces the depth
            // again with the game camera's absolute z.
            position.z = gameCam.WorldToScreenPoint(Vector3.zero).z;
            Vector3 s1 = uguiCam.WorldToScreenPoint(position);
            Vector3 s2 = GameUtil.ScreenToGameWorld(s1);

            return s2;
        }

        /// <summary>
        /// Multiplies the argument by 0.621371, the kilometre-to-mile factor, then rounds through
        /// Utility.RoundToInt; 150 becomes 93.2057 before rounding.
        /// </summary>
        public static int ConvertMileToKM(float km)
        {
            return Utility.RoundToInt(km * 0.621371f);
        }

        /// <summary>
        /// The corners sit at x = ±width/2 around 0 and at strikeZoneCenter.y ± height/2 on the z =
        /// 0 plane. The Rect's x and y are the projected centre, not a corner. Its width and height
        /// are the projected spans divided by resolutionMin, so a 300-pixel span on 1920x1080
        /// (resolutionMin 1.5) becomes 200.
        /// </summary>
        public static Rect GetStrikeZoneSize()
        {
            Vector3 bottomLeft = new Vector3(-MatchUtility.strikeZoneSize.width * 0.5f, MatchUtility.strikeZoneCenter.y - MatchUtility.strikeZoneSize.height * 0.5f, 0f);
            Vector3 topRight = new Vector3(MatchUtility.strikeZoneSize.width * 0.5f, MatchUtility.strikeZoneCenter.y + MatchUtility.strikeZoneSize.height * 0.5f, 0f);

            Vector3 screenBottomLeft = GameUtil.GameWorldToScreen(bottomLeft);
            Vector3 screenTopRight = GameUtil.GameWorldToScreen(topRight);
            Vector3 screenCenter = GameUtil.GameWorldToScreen(MatchUtility.strikeZoneCenter);

            return new Rect(screenCenter.x, screenCenter.y, Mathf.Abs(screenTopRight.x - screenBottomLeft.x) / GameUtil.resolutionMin, Mathf.Abs(screenTopRight.y - screenBottomLeft.y) / GameUtil.resolutionMin);
        }

        public static bool IsInFielder(E_PLAYER_POSITION position)
        {
            switch (position)
            {
                case E_PLAYER_POSITION.ePP_P:
                case E_PLAYER_POSITION.ePP_C:
                case E_PLAYER_POSITION.ePP_1B:
                case E_PLAYER_POSITION.ePP_2B:
                case E_PLAYER_POSITION.ePP_3B:
                case E_PLAYER_POSITION.ePP_SS:

                    return true;

                default:

                    return false;
            }
        }

        public static bool IsOutFielder(E_PLAYER_POSITION position)
        {
            switch(position)
            {
                case E_PLAYER_POSITION.ePP_LF:
                case E_PLAYER_POSITION.ePP_CF:
                case E_PLAYER_POSITION.ePP_RF:

                    return true;

                default:

                    return false;
            }
        }

        public static bool IsRunner(E_PLAYER_POSITION position)
        {
            switch (position)
            {
                case E_PLAYER_POSITION.ePP_RUNNER_1B:
                case E_PLAYER_POSITION.ePP_RUNNER_2B:
                case E_PLAYER_POSITION.ePP_RUNNER_3B:

                    return true;

                default:

                    return false;
            }
        }

        /// <summary>
        /// Covers exactly the union of IsInFielder and IsOutFielder.
        /// </summary>
        public static bool IsDefenser(E_PLAYER_POSITION position)
        {
            switch (position)
            {
                case E_PLAYER_POSITION.ePP_P:
                case E_PLAYER_POSITION.ePP_C:
                case E_PLAYER_POSITION.ePP_1B:
                case E_PLAYER_POSITION.ePP_2B:
                case E_PLAYER_POSITION.ePP_3B:
                case E_PLAYER_POSITION.ePP_SS:
                case E_PLAYER_POSITION.ePP_LF:
                case E_PLAYER_POSITION.ePP_CF:
                case E_PLAYER_POSITION.ePP_RF:

                    return true;

                default:

                    return false;
            }
        }

        public static bool IsJudge(E_PLAYER_POSITION position)
        {
            switch (position)
            {
                case E_PLAYER_POSITION.ePP_JUDGE_H:
                case E_PLAYER_POSITION.ePP_JUDGE_1B:
                case E_PLAYER_POSITION.ePP_JUDGE_2B:
                case E_PLAYER_POSITION.ePP_JUDGE_3B:

                    return true;

                default:

                    return false;
            }
        }

        public static bool IsCoach(E_PLAYER_POSITION position)
        {
            switch (position)
            {
                case E_PLAYER_POSITION.ePP_COACH_1B:
                case E_PLAYER_POSITION.ePP_COACH_3B:

                    return true;

                default:

                    return false;
            }
        }

        public static bool IsStrike(Vector3 pos)
        {
            // The strike zone is recalculated first so the containment test uses current values.
            MatchUtility.CalcStrikeZone();

            return MatchUtility.strikeZoneSize.Contains(pos);
        }

        /// <summary>
        /// Maps the ball's progress along its flight onto the line from start to end. The result
        /// moves from end toward start as the ball travels from splineZeroPos to the spline point
        /// at showratio, or at 0 when bShowAll is set. A ball 3 of 12 units along gives 1 - 0.25 =
        /// 0.75 of the way from start to end. Returns false with a zero position while the ball's z
        /// is negative or once it is beyond that distance.
        /// </summary>
        public static bool GetBallPickingPosition(Vector2 start, Vector2 end, bool bShowAll, float showratio, out Vector3 position)
        {
            Vector3 ballPosition = IUtility.gameMgr.ballMgr.ballObject.transform.position;

            if (ballPosition.z < 0.0f)
            {
                position = Vector2.zero;

                return false;
            }

            Vector2 direction = end - start;
            float totalDistance = Vector3.Distance(IUtility.gameMgr.ballMgr.splineZeroPos, IUtility.gameMgr.ballMgr.splineBall.FindPosition(!bShowAll ? showratio : 0.0f));
            float ballDistance = Vector3.Distance(IUtility.gameMgr.ballMgr.splineZeroPos, IUtility.gameMgr.ballMgr.ballObject.transform.position);

            if (ballDistance <= totalDistance)
            {
                position = direction * (1f - ballDistance / totalDistance) + start;

                return true;
            }

            position = Vector2.zero;

            return false;
        }

        /// <summary>
        /// Projects the two points (size/2, size/2) and (-size/2, 3·size/2), which lie size apart
        /// on each axis, and returns their screen-space difference; with size at 0 both points
        /// coincide and the result is the zero vector.
        /// </summary>
        public static Vector3 GetPitchingMeterMinSize()
        {
            float size = 0.0f;
            Vector3 corner = new Vector3(size * 0.5f, size * 0.5f, 0.0f);
            Vector3 oppositeCorner = new Vector3(corner.x - size, corner.y + size, 0.0f);
            Vector3 screenCorner = GameUtil.GameWorldToScreen(corner);
            Vector3 screenOppositeCorner = GameUtil.GameWorldToScreen(oppositeCorner);

            return screenOppositeCorner - screenCorner;
        }

        /// <summary>
        /// btTurn comes straight from the pitch definition. btCount is the index of the first
        /// section bound above the player's average, or the index of the last nonzero bound when
        /// the average reaches all of them. With bounds 30, 60, 80, 0, an average of 55 gives 1 and
        /// 90 gives 2. A zero first bound, or a missing stat or definition, leaves both at 0.
        /// </summary>
        public static void GetPitchDirIndicatorsData(PitchType pitchType, out byte btTurn, out byte btCount)
        {
            btTurn = 0;
            btCount = 0;

            PlayerPitchStat playerPitchStat = IUtility.gameMgr.defenseTeam.pitcher.playerAttribute.GetPitch(pitchType);

            if (playerPitchStat == null)
                return;

            PlayerDefinePitch playerDefinePitch = PlayerDefinePitchTBL.GetData(playerPitchStat.pitchTID);

            if (playerDefinePitch == null)
                return;

            btTurn = playerDefinePitch.pitchTurn;

            int prevSection = 0;

            // At most five bounds are read, and a 0 bound ends the list early.
            for (int index = 0; index < 5; ++index)
            {
                if (playerDefinePitch.pitchStatSection[index] == 0)
                    break;

                if (prevSection <= playerPitchStat.average && playerPitchStat.average < playerDefinePitch.pitchStatSection[index])
                {
                    btCount = (byte)index;

                    break;
                }

                btCount = (byte)index;

                if (prevSection != playerDefinePitch.pitchStatSection[index])
                {
                    prevSection = playerDefinePitch.pitchStatSection[index];

                    if (index == playerDefinePitch.pitchStatSection.Length - 1)
                        btCount = (byte)index;
                }
            }
        }

        /// <summary>
        /// Each threshold is an exclusive upper bound: 0.5 is Normal, 0.95 is already VerySlow, and
        /// anything below 0.05, negatives included, is VeryFast.
        /// </summary>
        public static SwingTiming ConvertTiming(float timing)
        {
            if (timing < 0.05f)
                return SwingTiming.VeryFast;

            if (timing < 0.4f)
                return SwingTiming.Fast;

            if (timing < 0.6f)
                return SwingTiming.Normal;

            if (timing < 0.95f)
                return SwingTiming.Slow;

            return SwingTiming.VerySlow;
        }

        /// <summary>
        /// Scales the pitching meter size by the ratio of the ball's z to throwDistance (9 of 18
        /// gives 0.5) and by resolutionToWorld; scale is a fixed factor of 1.
        /// </summary>
        public static Vector2 CalcBatterTimingSize()
        {
            float ballDistance = IUtility.gameMgr.ballMgr.ballObject.transform.position.z;
            float throwDistance = IUtility.gameMgr.ballMgr.throwDistance;
            float scale = 1f;

            Vector3 min = GameUtil.GetPitchingMeterMinSize();

            return min * scale * (ballDistance / throwDistance) * GameUtil.resolutionToWorld;
        }

        public static int CalcPitchSpeedForUI(float ballSpeed)
        {
            BallData ballData = BallDataTBL.GetBallData(IUtility.gameMgr.gameInfo.pitchTID, true);

            float throwDistance = IUtility.gameMgr.ballMgr.throwDistance;

            // Divides throwDistance by ballSpeed / 3.6, then multiplies by the pitch's
            // throwSpeedRatio and rounds: 18 / (144 / 3.6) = 18 / 40 = 0.45 before the ratio is
            // applied.
            return Utility.RoundToInt(throwDistance / (ballSpeed / 3.6f) * ballData.throwSpeedRatio);
        }
    }
}
