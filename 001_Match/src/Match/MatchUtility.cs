/*
 * Provides static helpers that the match code calls for geometry, physics checks and table-driven
 * tuning in a simulated baseball game. Two static fields, the strike-zone rectangle and its
 * centre, are shared state. CalcStrikeZone rebuilds them from DefaultCommonTBL, and zone
 * classification, random heatmap pitches, clamping, pitch spread and catcher motion all read them
 * afterwards, so CalcStrikeZone must run first. Field checks cast rays against the VisCollision
 * layer from fixed points, while base, dugout and fielder spots come from constants or from
 * formation and stadium tables. Stat-driven values go through Ratio and LerpByStat, which map a
 * stat between the global limits to a 0–1 weight.
 */
namespace Match
{
    using Manage.Data;
    using Manage.Setting;
    using UnityEngine;
    using System.Collections.Generic;
    using UnityEngine.U2D;
    using System.Linq;

    /// <summary>
    /// Match game Utility
    /// </summary>
    public class MatchUtility : IUtility
    {
        /// <summary>
        /// The defaults equal what CalcStrikeZone produces for a width of 0.55, a height of 0.6 and
        /// a bottom of 0.42: the centre sits at 0.42 + 0.6 / 2 = 0.72. Both fields are public,
        /// static and mutable, so every zone method sees whatever the last CalcStrikeZone call
        /// stored.
        /// </summary>
        public static Vector3 strikeZoneCenter = new Vector3(0f, 0.72f, 0f);
        /// <summary>
        /// A Rect is built from its lower-left corner, so here xMin = -0.275, xMax = 0.275, yMin =
        /// 0.42 and yMax = 1.02. The zone is always centred on x = 0, and only its vertical range
        /// is placed by data.
        /// </summary>
        public static Rect strikeZoneSize = new Rect(-0.275f, 0.42f, 0.55f, 0.6f);

        public static void Swap<T>(ref T lhs, ref T rhs)
        {
            T temp = lhs;
            lhs = rhs;
            rhs = temp;
        }

        /// <summary>monobehaviour.awake에서 한번만</summary>
        public static void CalcStrikeZone()
        {
            // All three values come from the common table, so changing them there moves every zone
            // check, heatmap sample and catcher motion that reads the static fields.
            float width = DefaultCommonTBL.GetData(DefaultCommonData.Szone_Width);
            float height = DefaultCommonTBL.GetData(DefaultCommonData.Szone_Height);
            float ypos = DefaultCommonTBL.GetData(DefaultCommonData.Szone_YPos);
            // The centre's y is the midpoint of the zone's vertical span; x and z stay zero
            // because the zone is horizontally centred on x = 0.
            strikeZoneCenter = new Vector3(0f, ypos + height * 0.5f, 0f); // Y의 중심에서
            // Negating half the width puts xMin left of zero, so the rectangle spans -width/2 to
            // +width/2 horizontally and ypos to ypos + height vertically.
            strikeZoneSize = new Rect(-1f * width * 0.5f, ypos, width, height); // 왼쪽 아래부터 시작하는 사각형
        }

        /// <summary>북왼0 북1 북오2 중앙왼3 중앙4 중앙오5 남왼6 남7 남오8</summary>
        public static PitchCourse GetPitchCourse(Vector2 pos)
        {
            // The four cut lines split the zone into a 3x3 grid. With the default rect, the column
            // cuts fall at -0.0917 and 0.0917, and the row cuts fall at 0.82 for the top third and
            // 0.62 for the bottom third.
            float wOneRatio = strikeZoneSize.xMin + (strikeZoneSize.xMax - strikeZoneSize.xMin) / 3f;
            float wThreeRatio = strikeZoneSize.xMax - (strikeZoneSize.xMax - strikeZoneSize.xMin) / 3f;
            float hOneRatio = strikeZoneSize.yMax - (strikeZoneSize.yMax - strikeZoneSize.yMin) / 3f;
            float hThreeRatio = strikeZoneSize.yMin + (strikeZoneSize.yMax - strikeZoneSize.yMin) / 3f;

            // Rows are tested top first and columns left first, with strict comparisons, so a
            // point exactly on a cut goes to the lower row or the right column. Example with the
            // default rect: (0.15, 0.9) is above 0.82 and right of 0.0917, giving RightUp. Points
            // outside the zone still land in the nearest edge cell, since no branch rejects them.
            if (hOneRatio < pos.y)
            {
                if (wOneRatio > pos.x)
                {
                    return PitchCourse.LeftUp;
                }
                else if (wThreeRatio > pos.x)
                {
                    return PitchCourse.Up;
                }
                else
                {
                    return PitchCourse.RightUp;
                }
            }
            else if (hThreeRatio < pos.y)
            {
                if (wOneRatio > pos.x)
                {
                    return PitchCourse.Left;
                }
                else if (wThreeRatio > pos.x)
                {
                    return PitchCourse.Center;
                }
                else
                {
                    return PitchCourse.Right;
                }
            }
            else
            {
                if (wOneRatio > pos.x)
                {
                    return PitchCourse.LeftDown;
                }
                else if (wThreeRatio > pos.x)
                {
                    return PitchCourse.Down;
                }
                else
                {
                    return PitchCourse.RightDown;
                }
            }
        }

        /// <summary>heatmap 스트라이크존 랜덤좌표(occEvaluator).</summary>
        public static Vector2 GetRandomStrikePitch()
        {
            Vector2 outPos;
            // The 0.1 inset on every side keeps samples off the edges. With the default rect, x
            // lies in [-0.175, 0.175] and y in [0.52, 0.92].
            outPos.x = Random.Range(strikeZoneSize.xMin + 0.1f, strikeZoneSize.xMax - 0.1f);
            outPos.y = Random.Range(strikeZoneSize.yMin + 0.1f, strikeZoneSize.yMax - 0.1f);

            return outPos;
        }

        /// <summary>heatmap 볼존 랜덤좌표</summary>
        public static Vector2 GetRandomBallPitch()
        {
            Vector2 outPos;
            // This first sample is drawn from the zone widened by 0.2 on each side. It is not used
            // as a position directly; below, only its sign and a tenth of its value feed the final
            // coordinate.
            outPos.x = Random.Range(strikeZoneSize.xMin - 0.2f, strikeZoneSize.xMax + 0.2f);
            outPos.y = Random.Range(strikeZoneSize.yMin - 0.2f, strikeZoneSize.yMax + 0.2f);
            // Negative x snaps to the left edge and anything else to the right edge, then a tenth
            // of the sample is added. Example with the default rect: a sample of -0.3 becomes
            // -0.03 + -0.275 = -0.305, and 0.25 becomes 0.025 + 0.275 = 0.3.
            if (outPos.x < 0)
            {
                outPos.x = outPos.x * 0.1f + strikeZoneSize.xMin;
            }
            else
            {
                outPos.x = outPos.x * 0.1f + strikeZoneSize.xMax;
            }

            // The vertical split uses the literal 0.8 and does not depend on the zone fields.
            // Samples below it are placed relative to yMin, the rest relative to yMax, again with
            // a tenth of the sample added.
            if (outPos.y < 0.8f)
            {
                outPos.y = outPos.y * 0.1f + strikeZoneSize.yMin;
            }
            else
            {
                outPos.y = outPos.y * 0.1f + strikeZoneSize.yMax;
            }

            return outPos;
        }

        /// <summary>수비수포지션</summary>
        public static Vector3 GetDefaultPosition(E_PLAYER_POSITION ePosition, bool bLeft = false)
        {
            // Positions without a case, such as ePP_NONE, leave this at the origin.
            Vector3 vTarget = Vector3.zero;
            switch (ePosition)
            {
                case E_PLAYER_POSITION.ePP_P:
                    // The formation comes from the current stadium's group and the default
                    // formation id in AIDefenseConstTBL. Its position array is indexed by the enum
                    // value minus one, so the enum's fielder values must line up with the array
                    // order.
                    FormationData formationDataTemp = DefenseFormationTBL.GetFormationData_ByGroupTID(Instance.dataMgr.setInfo.stadiumTID, (int)AIDefenseConstTBL.GetData(AIDefenseConstantsType.Default_Formation_ID));
                    vTarget = formationDataTemp.position[(int)ePosition - 1];
                    // Only the pitcher is lifted to y = 0.23; the other fielders keep the table's
                    // height.
                    vTarget.y = 0.23f;
                    break;
                case E_PLAYER_POSITION.ePP_C:
                case E_PLAYER_POSITION.ePP_1B:
                case E_PLAYER_POSITION.ePP_2B:
                case E_PLAYER_POSITION.ePP_3B:
                case E_PLAYER_POSITION.ePP_SS:
                case E_PLAYER_POSITION.ePP_LF:
                case E_PLAYER_POSITION.ePP_CF:
                case E_PLAYER_POSITION.ePP_RF:
                    FormationData formationData = DefenseFormationTBL.GetFormationData_ByGroupTID(Instance.dataMgr.setInfo.stadiumTID, (int)AIDefenseConstTBL.GetData(AIDefenseConstantsType.Default_Formation_ID));
                    vTarget = formationData.position[(int)ePosition - 1];
                    break;
                // A true bLeft places the batter at x = +0.75, otherwise at -0.75. No other case
                // reads the flag.
                case E_PLAYER_POSITION.ePP_BATTER:
                    if (bLeft)
                    {
                        vTarget = new Vector3(0.75f, 0f, 0f);
                    }
                    else
                    {
                        vTarget = new Vector3(-0.75f, 0f, 0f);
                    }

                    break;
                // Runner spots reuse the exact coordinates from GetBasePos, so moving a base also
                // moves the runner standing on it.
                case E_PLAYER_POSITION.ePP_RUNNER_1B:
                    vTarget = GetBasePos(BaseType.Base_1);
                    break;
                case E_PLAYER_POSITION.ePP_RUNNER_2B:
                    vTarget = GetBasePos(BaseType.Base_2);
                    break;
                case E_PLAYER_POSITION.ePP_RUNNER_3B:
                    vTarget = GetBasePos(BaseType.Base_3);
                    break;
                // The JUDGE and COACH spots are fixed world points. The 1B and 3B pairs mirror
                // each other across x = 0, just as first and third base do.
                case E_PLAYER_POSITION.ePP_JUDGE_H:
                    vTarget = new Vector3(0f, 0f, -2.6f);
                    break;
                case E_PLAYER_POSITION.ePP_JUDGE_1B:
                    vTarget = new Vector3(23.5f, 0f, 20.5f);
                    break;
                case E_PLAYER_POSITION.ePP_JUDGE_2B:
                    vTarget = new Vector3(6f, 0f, 42f);
                    break;
                case E_PLAYER_POSITION.ePP_JUDGE_3B:
                    vTarget = new Vector3(-23.5f, 0f, 20.5f);
                    break;
                case E_PLAYER_POSITION.ePP_COACH_1B:
                    vTarget = new Vector3(20f, 0f, 15f);
                    break;
                case E_PLAYER_POSITION.ePP_COACH_3B:
                    vTarget = new Vector3(-20f, 0f, 15f);
                    break;
            }

            return vTarget;
        }

        /// <summary>1루파나?</summary>
        public static bool IsHomeDugOut1B()
        {
            // Returns true when the stadium record's info.home is zero and false for any other
            // value. An unknown stadium id, which gives null, also counts as true.
            StadiumData stadiumData = StadiumTBL.GetData(Instance.dataMgr.setInfo.stadiumTID);
            if (stadiumData != null)
            {
                if (stadiumData.info.home == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>가장 낮은 높이를 구하여 그림자 처리를 할수 있도록 가장 낮은 높이 설정</summary>
        public static Vector3 GetShadowPos(Vector3 pos)
        {
            // Only the height is replaced, with the same literal whatever the input; x and z pass
            // through unchanged.
            return new Vector3(pos.x, 0.9228525f, pos.z);
        }

        /// <summary>더그이우트</summary>
        public static Vector3 GetDugOutPos(bool bHome)
        {
            // Positive x is the first-base side (first base sits at x = 19.1). With info.home
            // zero, the home team gets x = 22 and the visitors x = -22, and the reverse otherwise,
            // which matches IsHomeDugOut1B. A missing stadium falls back to the info.home-zero
            // layout.
            StadiumData stadiumData = StadiumTBL.GetData(Instance.dataMgr.setInfo.stadiumTID);
            if (stadiumData != null)
            {
                if (stadiumData.info.home == 0)
                {
                    return (bHome) ? new Vector3(22f, 0.3f, -3f) : new Vector3(-22f, 0.3f, -3f);
                }
                else
                {
                    return (bHome) ? new Vector3(-22f, 0.3f, -3f) : new Vector3(22f, 0.3f, -3f);
                }
            }

            return (bHome) ? new Vector3(22f, 0.3f, -3f) : new Vector3(-22f, 0.3f, -3f);
        }

        /// <summary>내야수</summary>
        public static bool IsInFielder(E_PLAYER_POSITION ePosition)
        {
            // Pitcher, catcher and the four infield spots count as infielders. Outfielders,
            // batter, runners and every other value return false.
            switch (ePosition)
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

        /// <summary>
        /// Edits the player's existing override controller in place, then calls Rebind on the
        /// animator argument rather than on anything reached through player. The new clip therefore
        /// shows only if that argument is the Animator using this controller. Returns false without
        /// changes when the player or its override controller is null.
        /// </summary>
        public static bool ReplaceAnimationClip(Player player, Animator animator, string szSrcClip, AnimationClip aniReplaceClip)
        {
            if (player == null || null == player.animator.animoverrideCtrl)
            {
                return false;
            }

            player.animator.animoverrideCtrl[szSrcClip] = aniReplaceClip;
            animator.Rebind();

            return true;
        }

        /// <summary>
        /// Wraps whatever controller the animator currently has in a fresh
        /// AnimatorOverrideController with one clip replaced, then assigns the wrapper back to the
        /// animator. A null replacement clip leaves the animator untouched.
        /// </summary>
        public static void ReplaceAnimationClip(bool bBatter, Animator animator, string szSrcClip, AnimationClip aniReplaceClip)
        {
            if (null != aniReplaceClip)
            {
                RuntimeAnimatorController Rac = animator.runtimeAnimatorController;

                AnimatorOverrideController aoc = new AnimatorOverrideController();
                aoc.runtimeAnimatorController = Rac;
                aoc[szSrcClip] = aniReplaceClip;

                animator.runtimeAnimatorController = aoc;
            }
        }

        /// <summary> 평균값을 받았을때 등급과 등급의 이미지를 가져옴. </summary>
        /// <param name="atlas">스프라이트 이미지가 있는 아틀라스</param>
        /// <param name="statAVG">선수의 능력 평균</param>
        /// <param name="grade">능력평균의 등급</param>
        /// <param name="image">능력평균 등급의 이미지</param>
        public static void GetPitchGrade(SpriteAtlas atlas, int statAVG, out string grade, out Sprite image)
        {
            // The grade letter comes straight from the table, and the switch only maps it to a
            // sprite name. Any letter outside S, A, B, C, D and F gets the F sprite, while grade
            // still holds the table's own string.
            grade = PlayerDefinePositionGradeTBL.GetGradeName(statAVG);

            string name = string.Empty;
            switch (grade)
            {
                case "S":
                    name = "ID_B_S";
                    break;
                case "A":
                    name = "ID_B_A";
                    break;
                case "B":
                    name = "ID_B_B";
                    break;
                case "C":
                    name = "ID_B_C";
                    break;
                case "D":
                    name = "ID_B_D";
                    break;
                case "F":
                    name = "ID_B_F";
                    break;
                default:
                    name = "ID_B_F";
                    break;
            }

            image = atlas.GetSprite(name);
        }

        /// <summary>vectors2 to angle</summary>
        public static float Vector2Angle(Vector2 pos1, Vector2 pos2)
        {
            // The result is measured counter-clockwise from +x in the 0–360 range. Vector2.Angle
            // alone is unsigned (0–180). The cross product with (1,0) has z = -LineSlope.y, which
            // is positive only when the direction points below the x axis, and then the angle is
            // reflected. Example: pos2 - pos1 = (0, -1) gives 90 from Angle, then 360 - 90 = 270.
            Vector2 LineSlope = pos2 - pos1;

            Vector2 vec = new Vector2(1, 0);

            float fAngle = Vector2.Angle(LineSlope, vec);

            if (Vector3.Cross(LineSlope, vec).z > 0)
            {
                fAngle = 360f - fAngle;
            }

            return fAngle;
        }

        /// <summary>Lerp의 Normalize버전</summary>
        public static float Ratio(float min, float max, float value, bool unclamped = false)
        {
            // This is the inverse of Lerp: min maps to 0 and max to 1. Example: with min 20 and
            // max 100, a value of 60 gives 0.5, and 120 gives 1.25, which is clamped to 1 unless
            // unclamped is set. If max equals min, the division yields infinity, which clamps to 0
            // or 1, or NaN when the value also equals min, and NaN passes the comparisons
            // unchanged.
            float RangeSize = max - min;
            float ratio = (value - min) / RangeSize;
            if (!unclamped)
            {
                if (ratio < 0f)
                {
                    return 0f;
                }
                else if (1f < ratio)
                {
                    return 1f;
                }
            }

            return ratio;
        }

        public static float Ratio_Stat(float value)
        {
            // Normalises a stat against the GameGlobal limits, clamped to 0–1. Every LerpByStat
            // call depends on these two limits.
            return Ratio(Singleton<GameGlobal>.Inst.minStatusLimit, Singleton<GameGlobal>.Inst.maxStatusLimit, value);
        }

        /// <summary> CorrectionStatVSTBL에 의한 스탯 보정 </summary>
        /// <param name="p_stat">투수의 능력치</param>
        /// <param name="b_stat"> 타자의 능력치</param>
        /// <returns> 스탯 보정 값(0.85 ~ 1.15) </returns>
        public static float CorrectionStatVS(float p_stat, float b_stat)
        {
            // The stat gap is raised to the Stat_Variation_Max value when below it, and set to the
            // Stat_Variation_Min value when above that. Subtracting Max then turns the gap into a
            // zero-based table index. Example with table values of -15 and 15: a gap of 22 becomes
            // 15 and reads index 30, and a gap of -20 becomes -15 and reads index 0.
            float Max = CorrectionStatValueTBL.GetData(CorrectionStatValueData.Stat_Variation_Max);
            float Min = CorrectionStatValueTBL.GetData(CorrectionStatValueData.Stat_Variation_Min);
            float var = 0f;
            var = p_stat - b_stat;

            if (var < Max)
            {
                var = Max;
            }
            else if (var > Min)
            {
                var = Min;
            }

            int data = Manage.Utility.RoundToInt(var - Max);

            // The table entry is scaled by 0.01, so it is stored as a percentage.
            return CorrectionStatVSTBL.GetData(data) * 0.01f;
        }

        public static bool CheckRandomPer100(float fValue)
        {
            // Zero always fails, even though Random.Range can return 0, and values of 100 or more
            // always succeed because the draw never exceeds 100. Example: 30 succeeds when the
            // draw falls in [0, 30], about 30 percent of the time.
            if (fValue != 0f && Random.Range(0f, 100f) <= fValue)
                return true;

            return false;
        }

        public static Vector2 LimitIAutoTrackingPos(Vector2 pos)
        {
            // Each axis is clamped to the strike-zone rectangle independently, so a point far up
            // and to the left lands on the top-left corner.
            Vector2 limitpos = pos;
            if (limitpos.x < strikeZoneSize.xMin)
            {
                limitpos.x = strikeZoneSize.xMin;
            }
            else if (strikeZoneSize.xMax < limitpos.x)
            {
                limitpos.x = strikeZoneSize.xMax;
            }

            if (limitpos.y < strikeZoneSize.yMin)
            {
                limitpos.y = strikeZoneSize.yMin;
            }
            else if (strikeZoneSize.yMax < limitpos.y)
            {
                limitpos.y = strikeZoneSize.yMax;
            }

            return limitpos;
        }

        /// <summary>스트라이크 존에 투구가 들어왔는지 확인</summary>
        /// <returns> true = 스트라이크 존 안 : false 스트라이크 존 이외의 범위 </returns>
        public static bool CheckStrikeZone(Vector2 hitPos)
        {
            // The box is rebuilt from width, height and yMin around x = 0 instead of reading xMin.
            // It matches strikeZoneSize because CalcStrikeZone always centres the zone on x = 0.
            float width = strikeZoneSize.width;
            float height = strikeZoneSize.height;
            float ymin = strikeZoneSize.yMin;

            float xMin = width * -0.5f;
            float yMax = height + ymin;

            Vector2 pos1 = new Vector2(xMin, yMax);
            Vector2 pos2 = new Vector2(pos1.x + width, ymin);

            // pos1 is the top-left corner and pos2 the bottom-right. The strict comparisons mean a
            // point on any edge counts as outside. Example with the default rect: (0.275, 0.7)
            // lies on the right edge and returns false, while (0.27, 0.7) returns true.
            if (pos1.x < hitPos.x && pos1.y > hitPos.y && pos2.x > hitPos.x && pos2.y < hitPos.y)
            {
                return true;
            }

            return false;
        }

        /// <summary> 필드를 벗어났는지 여부 확인 </summary>
        /// <param name="beforePos"> 이전 위치 </param>
        /// <param name="pos"> 움직인 위치 </param>
        /// <returns> bool 필드를 벗어나면 true </returns>
        public static bool Move_PlayerPos_Check_Outside(Vector3 beforePos, Vector3 pos)
        {
            Vector3 collisionPos;
            // DefenseConst_No_TBL.Out_Side_Check_Range 만큼 선수가 필드를 바라보도록 설정(실제 필드를 벗어나는 느낌으로 연출)
            if (IsFloor(ExtendVector(beforePos, pos, DefenseConst_No_TBL.Out_Side_Check_Range), out collisionPos) == false)
            {
                // 필드 밖
                return true;
            }

            // 필드 안
            return false;
        }

        public static bool IsFloor_NotCheckFromSky(Vector3 pos)
        {
            Vector3 collisionPos;
            // Discards the hit point and reports only whether the level ray from the default start
            // reached pos unblocked.
            return IsFloor_NotCheckFromSky(pos, out collisionPos);
        }

        /// <summary> 상공에서 하강하는 공의 레이캐스팅 시작위치가 겹치기 때문에 예외처리 </summary>
        /// <param name="pos">엔드 위치</param>
        public static bool IsFloor_NotCheckFromSky(Vector3 pos, out Vector3 collisionPos)
        {
            // Uses the same fixed start as IsFloor, (0, 0.2, 65), but skips IsFloor's second,
            // vertical ray.
            return IsFloor_NotCheckFromSky(new Vector3(0, 0.2f, 65f), pos, out collisionPos);
        }

        /// <summary> 상공에 있는 공의 레이캐스팅 시작위치가 겹치기 때문에 예외처리 </summary>
        /// <param name="startPos">스타트 위치</param>
        /// <param name="pos">엔드 위치</param>
        public static bool IsFloor_NotCheckFromSky(Vector3 startPos, Vector3 pos, out Vector3 collisionPos)
        {
            // The hit point is reset first, so a miss reports the origin.
            collisionPos = Vector3.zero;

            // Forcing the end to y = 0.2, the height of the default start, keeps the ray level
            // whatever the end's real height.
            pos.y = 0.2f;

            RaycastHit hitGrounds;
            int groundLayerMask = PhysicsUtil.MakeLayer(GameObjectLayer.VisCollision);
            // A hit on any VisCollision collider between start and end means the path is blocked.
            // The hit point, flattened to y = 0, goes out, and the result is false. True means
            // nothing blocked the segment.
            if (Physics.Raycast(startPos, (pos - startPos), out hitGrounds, Vector3.Distance(startPos, pos), groundLayerMask))
            {
                collisionPos = hitGrounds.point;
                collisionPos.y = 0f;

                return false;
            }

            return true;
        }

        /// <summary>레이캐스팅으로 지면의 벗어났는지확인</summary>
        public static bool IsFloor(Vector3 pos)
        {
            Vector3 collisionPos;
            // Both convenience overloads start the level ray at (0, 0.2, 65); only the
            // three-argument version lets the caller choose the start.
            return IsFloor(new Vector3(0, 0.2f, 65f), pos, out collisionPos);
        }

        /// <summary>레이캐스팅으로 지면의 벗어났는지확인</summary>
        public static bool IsFloor(Vector3 pos, out Vector3 collisionPos)
        {
            return IsFloor(new Vector3(0, 0.2f, 65f), pos, out collisionPos);
        }

        /// <summary>레이캐스팅으로 지면의 벗어났는지확인</summary>
        public static bool IsFloor(Vector3 startPos, Vector3 pos, out Vector3 collisionPos)
        {
            collisionPos = Vector3.zero;

            pos.y = 0.2f;

            RaycastHit hitGrounds;
            int groundLayerMask = PhysicsUtil.MakeLayer(GameObjectLayer.VisCollision);
            // The first test is the same level ray as in IsFloor_NotCheckFromSky. On a hit the
            // method stops here, and this is the only case that fills collisionPos.
            if (Physics.Raycast(startPos, (pos - startPos), out hitGrounds, Vector3.Distance(startPos, pos), groundLayerMask))
            {
                collisionPos = hitGrounds.point;
                collisionPos.y = 0f;

                return false;
            }

            // The second test casts a ray straight down from y = 10 toward y = -10 at the end's x
            // and z. A VisCollision hit here also returns false, but collisionPos stays at zero.
            pos.y = -10f;
            Vector3 sky;
            sky = pos;
            sky.y = 10f;

            groundLayerMask = PhysicsUtil.MakeLayer(GameObjectLayer.VisCollision);
            if (Physics.Raycast(sky, (pos - sky), out hitGrounds, Vector3.Distance(startPos, pos), groundLayerMask))
            {
                return false;
            }

            // True only when neither ray met a VisCollision collider.
            return true;
        }

        /// <summary>볼이 필드외로 나갔는지 확인</summary>
        /// <param name="endPos">공의 도착점</param>
        /// <returns> true = 필드외로 나감 : false = 필드 내에 도착 </returns>
        public static bool BallOutSide(Vector3 endPos)
        {
            // Casts a one-unit ray from just above the landing point straight down to y = 0. Any
            // VisCollision collider in that span marks the landing as outside the field.
            Vector3 startPos = endPos;
            startPos.y = startPos.y + 1f;
            endPos.y = 0f;

            RaycastHit hitWalls;
            int wallLayerMask = PhysicsUtil.MakeLayer(GameObjectLayer.VisCollision);
            if (Physics.Raycast(startPos, (endPos - startPos), out hitWalls, Vector3.Distance(startPos, endPos), wallLayerMask))
            {
                return true;
            }

            return false;
        }

        /// <param name="startPos">공 시작 지점</param>
        /// <param name="endPos">공의 끝 지점</param>
        /// <param name="collisionPos">검출된 지점</param>
        /// <param name="pickObj">검출된 오브젝트</param>
        /// <param name="pickAttr">검출된 오브젝트 Attributte</param>
        /// <param name="v3PickedNormal">검출된 표면의 Normal값</param>
        public static bool IsBallCollideToObject(int ObjectMask, Vector3 startPos, Vector3 endPos, out Vector3 collisionPos, out GameObject pickObj,
            out Attribute pickAttr, out Vector3 v3PickedNormal, bool CheckSphere = false)
        {
            // 일단 구체 비교가 아닌 선비교로 검출하도록 임시 조치
            if (true == CheckSphere)
                return IsBallCollideToObject_Sphere(ObjectMask, startPos, endPos, out collisionPos, out pickObj, out pickAttr, out v3PickedNormal);

            // In line mode, a single raycast runs from start to end against the caller's mask,
            // limited to the segment length.
            collisionPos = Vector3.zero;

            RaycastHit hitGrounds;
            if (Physics.Raycast(startPos, (endPos - startPos), out hitGrounds, Vector3.Distance(startPos, endPos), ObjectMask))
            {
                // On a hit, all four outputs describe that collider; pickAttr is null when the
                // object has no Attribute component.
                if (null != hitGrounds.transform && null != hitGrounds.transform.gameObject)
                {
                    collisionPos = hitGrounds.point;
                    pickObj = hitGrounds.transform.gameObject;
                    pickAttr = pickObj.GetComponent<Attribute>();
                    v3PickedNormal = hitGrounds.normal;
                    return true;
                }
            }

            // Every output is reset on a miss, so a caller that ignores the result still reads
            // zero vectors and nulls.
            collisionPos = Vector3.zero;
            pickObj = null;
            pickAttr = null;
            v3PickedNormal = Vector3.zero;
            return false;
        }

        /// <summary>구체 충돌비교로 체크</summary>
        /// <param name="startPos"> 공의 시작지점</param>
        /// <param name="endPos">공의 끝지점</param>
        /// <param name="collisionPos">검출한 지점</param>
        /// <param name="pickObj">검출한 오브젝트</param>
        /// <param name="pickAttr">검출한 오브젝트의 Attribute</param>
        public static bool IsBallCollideToObject_Sphere(int ObjectMask, Vector3 startPos, Vector3 endPos, out Vector3 collisionPos, out GameObject pickObj,
            out Attribute pickAttr, out Vector3 v3PickedNormal)
        {
            collisionPos = Vector3.zero;

            RaycastHit hitGrounds;
            // Same contract as the line version, but it sweeps a sphere of radius 0.077 along the
            // segment, so it also catches colliders passing close to the line. As with any
            // SphereCast, a collider already overlapping the sphere at the start is not reported.
            if (Physics.SphereCast(startPos, 0.077f, (endPos - startPos), out hitGrounds, Vector3.Distance(startPos, endPos), ObjectMask))
            {
                if (null != hitGrounds.transform && null != hitGrounds.transform.gameObject)
                {
                    collisionPos = hitGrounds.point;
                    pickObj = hitGrounds.transform.gameObject;
                    pickAttr = pickObj.GetComponent<Attribute>();
                    v3PickedNormal = hitGrounds.normal;
                    return true;
                }
            }

            collisionPos = Vector3.zero;
            pickObj = null;
            pickAttr = null;
            v3PickedNormal = Vector3.zero;
            return false;
        }

        /// <summary>필드 펜스로부터의 거리체크</summary>
        /// <param name="pos">타구가 필드의 남은 위치 값</param>
        public static float DistanceFromFenseToPosition(Vector3 pos)
        {
            // The ray starts at (0, 1, 0), just above the home base at the origin, and uses pos
            // itself, flattened to y = 0, as the direction. It therefore always points from home
            // toward pos, and the fence is wherever that ray meets VisCollision within 150 units.
            Vector3 collisionPos = Vector3.zero;
            pos.y = 0f;

            RaycastHit hitPickWall;
            int wallLayerMask = PhysicsUtil.MakeLayer(GameObjectLayer.VisCollision);
            if (Physics.Raycast(Vector3.up, pos, out hitPickWall, 150f, wallLayerMask))
            {
                collisionPos = hitPickWall.point;
            }
            // The hit point is raised to y = 1 before measuring while pos sits at y = 0, so the
            // distance includes one unit of height. With no hit within 150 units, the point stays
            // (0, 1, 0) and the result is the distance from pos to that point.
            collisionPos.y = 1f;

            return Vector3.Distance(pos, collisionPos);
        }

        /// <summary>베이스의 포지션</summary>
        public static Vector3 GetBasePos(DEFENSE_ACTION_BASE nBase)
        {
            // BaseType.Max is the fallback for any action value without a case, and the BaseType
            // overload turns it into the origin.
            BaseType baseType = BaseType.Max;
            switch (nBase)
            {
                // None is treated as home base.
                case DEFENSE_ACTION_BASE.None:
                case DEFENSE_ACTION_BASE.BaseH:
                    baseType = BaseType.Base_H;
                    break;
                case DEFENSE_ACTION_BASE.Base1:
                    baseType = BaseType.Base_1;
                    break;
                case DEFENSE_ACTION_BASE.Base2:
                    baseType = BaseType.Base_2;
                    break;
                case DEFENSE_ACTION_BASE.Base3:
                    baseType = BaseType.Base_3;
                    break;
            }

            return GetBasePos(baseType);
        }

        /// <summary>베이스 주변의 포지션</summary>
        public static Vector3 GetBaseNearPos(DEFENSE_ACTION_BASE nBase)
        {
            // Each near point sits a few units inside the diamond from its base, for example (16,
            // 0, 20) against first base at (19.1, 0, 19.4), and (0, 0, 36) against second base at
            // (0, 0, 38.5). Unlisted values give the origin.
            switch (nBase)
            {
                case DEFENSE_ACTION_BASE.None:
                case DEFENSE_ACTION_BASE.BaseH:
                    return new Vector3(0f, 0f, 2f);
                case DEFENSE_ACTION_BASE.Base1:
                    return new Vector3(16f, 0f, 20f);
                case DEFENSE_ACTION_BASE.Base2:
                    return new Vector3(0f, 0f, 36f);
                case DEFENSE_ACTION_BASE.Base3:
                    return new Vector3(-16f, 0f, 20f);
            }

            return Vector3.zero;
        }

        /// <summary>베이스 포지션</summary>
        public static Vector3 GetBasePos(BaseType eBase)
        {
            // Home and None are the origin. First and third base mirror each other across x = 0,
            // and second base lies on the z axis, so home to first is about 27.2 units, sqrt(19.1²
            // + 19.4²).
            switch (eBase)
            {
                case BaseType.None:
                case BaseType.Base_H:
                    return Vector3.zero;
                case BaseType.Base_1:
                    return new Vector3(19.1f, 0f, 19.4f);
                case BaseType.Base_2:
                    return new Vector3(0f, 0f, 38.5f);
                case BaseType.Base_3:
                    return new Vector3(-19.1f, 0f, 19.4f);
            }

            return Vector3.zero;
        }

        /// <summary>베이스 포지션</summary>
        public static Vector3 GetNextBasePos(runDirection eState)
        {
            // Running toward a base and returning to it resolve to the same point. OnBatterBox,
            // OnBase and any other state give the origin.
            switch (eState)
            {
                case runDirection.RunTo1B:
                    return GetBasePos(BaseType.Base_1);
                case runDirection.RunTo2B:
                    return GetBasePos(BaseType.Base_2);
                case runDirection.RunTo3B:
                    return GetBasePos(BaseType.Base_3);
                case runDirection.RunToH:
                    return GetBasePos(BaseType.Base_H);

                case runDirection.Return1B:
                    return GetBasePos(BaseType.Base_1);
                case runDirection.Return2B:
                    return GetBasePos(BaseType.Base_2);
                case runDirection.Return3B:
                    return GetBasePos(BaseType.Base_3);
            }

            return Vector3.zero;
        }

        /// <summary> 다음 상태 정보 </summary>
        /// <param name="eState"> 현재 상태 정보 </param>
        public static runDirection GetNextRunState(runDirection eState, bool bReturn = false)
        {
            // Without bReturn, a runner advances OnBatterBox → RunTo1B → RunTo2B → RunTo3B →
            // RunToH → OnBase. With bReturn, the forward states turn back to the base behind the
            // target (RunTo3B gives Return2B), and the Return states flip to running past their
            // base (Return2B gives RunTo3B). OnBatterBox and RunTo1B ignore bReturn.
            switch (eState)
            {
                case runDirection.OnBatterBox:
                    return runDirection.RunTo1B;
                case runDirection.RunTo1B:
                    return runDirection.RunTo2B;
                case runDirection.RunTo2B:
                    return (bReturn) ? runDirection.Return1B : runDirection.RunTo3B;
                case runDirection.RunTo3B:
                    return (bReturn) ? runDirection.Return2B : runDirection.RunToH;
                case runDirection.RunToH:
                    return (bReturn) ? runDirection.Return3B : runDirection.OnBaseH;

                case runDirection.Return1B:
                    return (bReturn) ? runDirection.RunTo2B : runDirection.RunTo1B;
                case runDirection.Return2B:
                    return (bReturn) ? runDirection.RunTo3B : runDirection.RunTo2B;
                case runDirection.Return3B:
                    return (bReturn) ? runDirection.RunToH : runDirection.RunTo3B;
            }

            // Any state without a case, such as OnBase, is returned unchanged.
            return eState;
        }

        public static float GetBaseAngle(Vector3 vSrc, Vector3 vDst)
        {
            // Atan2 takes the x offset first and the z offset second, so 0 degrees points along +z
            // and positive angles turn toward +x. Example: from home at the origin to first base
            // at (19.1, 0, 19.4) gives about 44.6 degrees, and to third base about -44.6.
            float x = vDst.x - vSrc.x;
            float y = vDst.z - vSrc.z;

            float result = Mathf.Atan2(x, y);
            float angle = result * 180 / Mathf.PI;

            return angle;
        }

        public static Vector3 GetBaseMidPosition(Vector3 vSrc, Vector3 vDst, float fAngle, float fDist)
        {
            // The heading from vSrc to vDst is reduced by fAngle, then fDist is stepped along it
            // from vSrc using the same sin-for-x, cos-for-z convention as GetBaseAngle. Example:
            // fAngle 0 gives the point fDist along the straight line toward vDst, and a positive
            // fAngle turns the step toward smaller heading angles. The result always has y = 0.
            float angle = -fAngle;

            float degree = GetBaseAngle(vSrc, vDst);

            float result = degree + angle;

            float radian = result * Mathf.PI / 180;

            return new Vector3(vSrc.x + fDist * Mathf.Sin(radian), 0, vSrc.z + fDist * Mathf.Cos(radian));
        }

        public static float LerpByStat(float min, float max, float stat)
        {
            // Ratio_Stat clamps, so stats outside the global limits give exactly min or max.
            // Example: with limits 1 and 100, a stat of 50.5 gives the value halfway between min
            // and max.
            float ratio = Ratio_Stat(stat);
            float value = Mathf.Lerp(min, max, ratio);

            return value;
        }

        public static Vector3 SetVectorDist(Vector3 from, Vector3 to, float fDist)
        {
            // Both points are flattened to y = 0 first, so the result always lies on the ground.
            // If from and to coincide, Normalize yields a zero vector and the result is from.
            from.y = 0f;
            to.y = 0f;

            return from + Vector3.Normalize(to - from) * fDist;
        }

        /// <summary>
        /// Unlike SetVectorDist, this steps past to rather than away from from. With from (0,0,0),
        /// to (10,0,0) and fExtendDist 2, the result is (12,0,0).
        /// </summary>
        public static Vector3 ExtendVector(Vector3 from, Vector3 to, float fExtendDist)
        {
            from.y = 0f;
            to.y = 0f;

            return to + Vector3.Normalize(to - from) * fExtendDist;
        }

        public static bool IsLeftHand(bool bThrow, PlayerHand hand)
        {
            // The throwing case looks only at whether the value starts with LT. The batting case
            // returns true only for RTLH and LTLH, so the BH values and any unlisted value return
            // false.
            if (bThrow)
            {
                switch (hand)
                {
                    case PlayerHand.RTRH:
                    case PlayerHand.RTLH:
                    case PlayerHand.RTBH:
                        return false;
                    case PlayerHand.LTRH:
                    case PlayerHand.LTLH:
                    case PlayerHand.LTBH:
                        return true;
                }
                return false;
            }
            else
            {
                switch (hand)
                {
                    case PlayerHand.RTRH:
                    case PlayerHand.LTRH:
                        return false;
                    case PlayerHand.RTLH:
                    case PlayerHand.LTLH:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True for the three L_ delivery styles; R_ styles and unlisted values give false.
        /// </summary>
        public static bool IsLeftPitch(PlayerPitcherHand hand)
        {
            switch (hand)
            {
                case PlayerPitcherHand.R_Over:
                case PlayerPitcherHand.R_Side:
                case PlayerPitcherHand.R_Under:
                    return false;
                case PlayerPitcherHand.L_Over:
                case PlayerPitcherHand.L_Side:
                case PlayerPitcherHand.L_Under:
                    return true;
            }

            return false;
        }

        /// <summary> PlayerPosition -> E_PLAYER_POSITION 변환 </summary>
        public static E_PLAYER_POSITION ConvertPositionType(PlayerPosition type)
        {
            // The pitching roles SP, RP and CP all collapse to ePP_P. DH, PH, PR and None map to
            // ePP_NONE, which GetDefaultPosition turns into the origin.
            switch (type)
            {
                case PlayerPosition.C:
                    return E_PLAYER_POSITION.ePP_C;
                case PlayerPosition.FB:
                    return E_PLAYER_POSITION.ePP_1B;
                case PlayerPosition.SB:
                    return E_PLAYER_POSITION.ePP_2B;
                case PlayerPosition.TB:
                    return E_PLAYER_POSITION.ePP_3B;
                case PlayerPosition.SS:
                    return E_PLAYER_POSITION.ePP_SS;
                case PlayerPosition.LF:
                    return E_PLAYER_POSITION.ePP_LF;
                case PlayerPosition.CF:
                    return E_PLAYER_POSITION.ePP_CF;
                case PlayerPosition.RF:
                    return E_PLAYER_POSITION.ePP_RF;
                case PlayerPosition.SP:
                case PlayerPosition.RP:
                case PlayerPosition.CP:
                    return E_PLAYER_POSITION.ePP_P;

                case PlayerPosition.DH:
                case PlayerPosition.PH:
                case PlayerPosition.PR:
                case PlayerPosition.None:
                default:
                    return E_PLAYER_POSITION.ePP_NONE;
            }
        }

        public static bool IsTense()
        {
            return false;
        }

        /// <summary>주자의 출발 딜레이</summary>
        public static float GetRandomStealDelayTime(bool bAI, float stat)
        {
            // Both bounds are lerped from a worst value to a best value by the runner stat, with
            // separate table keys for AI runners. Example: a worst max of 0.6, a best max of 0.2
            // and a stat halfway between the limits give a max of 0.4.
            float normalMax = 0;
            float normalMin = 0;

            if (bAI)
            {
                normalMax = LerpByStat(GameConfigTBL.GetData(GameConfigType.STEAL_STARTTIME_WORST_MAX_AI), GameConfigTBL.GetData(GameConfigType.STEAL_STARTTIME_BEST_MAX_AI), stat);
                normalMin = LerpByStat(GameConfigTBL.GetData(GameConfigType.STEAL_STARTTIME_WORST_MIN_AI), GameConfigTBL.GetData(GameConfigType.STEAL_STARTTIME_BEST_MIN_AI), stat);
            }
            else
            {
                normalMax = LerpByStat(GameConfigTBL.GetData(GameConfigType.STEAL_STARTTIME_WORST_MAX), GameConfigTBL.GetData(GameConfigType.STEAL_STARTTIME_BEST_MAX), stat);
                normalMin = LerpByStat(GameConfigTBL.GetData(GameConfigType.STEAL_STARTTIME_WORST_MIN), GameConfigTBL.GetData(GameConfigType.STEAL_STARTTIME_BEST_MIN), stat);
            }

            // The delay is drawn uniformly between the two lerped bounds, and float Random.Range
            // includes both ends.
            return Random.Range(normalMin, normalMax);
        }

        /// <summary>주자의 도루 시작 딜레이</summary>
        public static float GetRandomLeadBackDelayTime()
        {
            return 0f;
        }

        /// <summary>포수 리드 : 투수의 랜덤 구종과 투구 위치</summary>
        public static bool CalcCatcherLead(out PitchType pitchType, out Vector3 pitchPos)
        {
            // The pitcher is fetched by position from Instance, and the two random draws are
            // independent. Only PitchType.Max counts as failure, and even then pitchPos is filled.
            Player player = Instance.GetPlayer(E_PLAYER_POSITION.ePP_P);
            pitchType = player.playerAttribute.GetRandomPitchType();
            pitchPos = player.playerAttribute.GetRandomPitchPos();

            return (pitchType != PitchType.Max);
        }

        public static float GetPlayerAnimationPlayTime(E_PLAYER_POSITION position, string aniclip)
        {
            Player player = Instance.GetPlayer(position);
            // Returns the override clip's length in seconds, or -1 when the player is missing or
            // no clip is mapped to that name.
            if (player != null && null != player.animator.animoverrideCtrl[aniclip])
            {
                return player.animator.animoverrideCtrl[aniclip].length;
            }


            return -1;
        }

        /// <summary>
        /// 해당 팀의 더그아웃이 1루쪽이면 : true
        /// </summary>
        public static bool Is1BDugOut(bool isHomeTeam)
        {
            // The result is true exactly when isHomeTeam equals IsHomeDugOut1B(): the home team
            // when the home dugout is on first, or the visitors when it is not.
            bool is1BDugOut = IsHomeDugOut1B();
            bool isAnimPlay = false;

            if (isHomeTeam)
            {
                if (is1BDugOut == true)
                {
                    isAnimPlay = true;
                }
            }

            if (isHomeTeam == false && is1BDugOut == false)
            {
                isAnimPlay = true;
            }

            return isAnimPlay;
        }
        #region ## 이닝 시작에 따른 해설 ##
        public static void GetPSOMotionType(INNING_END_EMOTION_TYPE emotionType, int homeScore, int awayScore, bool isHomeTeam, out int commonType, out int commonDetailType)
        {
            // Scores are taken from the given team's side. When that team is level or ahead, the
            // emotion decides whether comment 1 alone or both 1 and 2 are candidates, and other
            // emotions leave the list empty. When the team trails, 1 is always the only candidate.
            int myScore = isHomeTeam ? homeScore : awayScore;
            int enemyScore = isHomeTeam ? awayScore : homeScore;

            commonType = 0;
            commonDetailType = 0;

            float random = 0f;
            List<int> commonList = new List<int>();

            if (myScore >= enemyScore)
            {
                switch (emotionType)
                {
                    case INNING_END_EMOTION_TYPE.ON_WIN_LOSE_POINT_ZERO:
                    case INNING_END_EMOTION_TYPE.ON_WIN_LOSE_POINT_SMALL_SMALL_LEAD:
                    case INNING_END_EMOTION_TYPE.ON_WIN_LOSE_POINT_SMALL_BIG_LEAD:
                        commonList.Add(1);
                        commonList.Add(2);
                        break;

                    case INNING_END_EMOTION_TYPE.ON_WIN_LOSE_POINT_SMALL_LEAD_CHANGE:
                    case INNING_END_EMOTION_TYPE.ON_WIN_LOSE_POINT_BIG:
                        commonList.Add(1);
                        break;
                }
            }
            else
            {
                commonList.Add(1);
            }

            if (commonList.Count > 0)
            {
                // A float in [0, count) picks the first index whose position i + 1 exceeds it; the
                // commonDetailType check skips later indices once one is chosen. Example: with two
                // candidates, a draw of 1.3 skips index 0 (1 > 1.3 fails) and picks index 1,
                // giving 2, while a draw of 0.4 picks 1.
                random = Random.Range(0, (float)commonList.Count);

                for (int i = 0; i < commonList.Count; ++i)
                {
                    // 해설값이 들어가면 넘기기
                    if (commonDetailType != 0)
                    {
                        continue;
                    }

                    if ((i + 1) > random)
                    {
                        commonDetailType = commonList[i];
                    }
                }
            }

            // 해설값 체크
            if (commonDetailType != 0)
            {
                // A chosen comment is flagged with commonType 3; with no candidate, both outputs
                // stay 0.
                commonType = 3;
            }
        }
        #endregion

        #region ## 이닝 끝에 따른 해설 ##
        public static void GetPSOEndMotionType(INNING_END_EMOTION_TYPE emotionType, out E_DEF_ANIMATOR_TRIGGER defTrigger, out int triggerType, out E_PARAMETER_DEFENDER PitcherSituationTrigger, out int commonType, out int commonDetailType)
        {
            // Every output is set to a fixed value whatever emotionType is: Max and TOTAL for the
            // triggers, zero for the numbers.
            defTrigger = E_DEF_ANIMATOR_TRIGGER.Max;
            PitcherSituationTrigger = E_PARAMETER_DEFENDER.TOTAL;
            triggerType = 0;
            commonType = 0;
            commonDetailType = 0;
        }

        public static void GetDEndMotionType(INNING_END_EMOTION_TYPE emotionType, out E_DEF_ANIMATOR_TRIGGER trigger, out int type)
        {
            // These outputs are the same fixed values as in the other end-motion helpers: type 0
            // and trigger Max.
            type = 0;
            trigger = E_DEF_ANIMATOR_TRIGGER.Max;
        }

        public static void Get1BEndMotionType(INNING_END_EMOTION_TYPE emotionType, out E_DEF_ANIMATOR_TRIGGER trigger, out int type)
        {
            type = 0;
            trigger = E_DEF_ANIMATOR_TRIGGER.Max;
        }
        #endregion

        public static INNING_END_EMOTION_TYPE GetInningEndEmotionType(int homeScore, int awayScore, int inningScore, bool isHomeTeam, int inning)
        {
            // myInitScore is the opponent's score minus the runs scored this inning, and the later
            // tiers compare the team's own score against it.
            int myScore = isHomeTeam ? homeScore : awayScore;
            int enemyScore = isHomeTeam ? awayScore : homeScore;
            int myInitScore = enemyScore - inningScore;

            // From the ninth inning on, a team that is ahead gets one of the two FINAL results,
            // split only by whether the inning added runs. Example: home 5, away 3, inningScore 2,
            // home side, inning 9 gives ON_FINAL_WIN_LOSE_POINT.
            if (myScore > enemyScore)
            {
                if (inning >= 9)
                {
                    if (inningScore <= 0)
                    {
                        return INNING_END_EMOTION_TYPE.ON_FINAL_WIN_LOSE_POINT_ZERO;
                    }
                    else
                    {
                        return INNING_END_EMOTION_TYPE.ON_FINAL_WIN_LOSE_POINT;
                    }
                }
            }

            // The runs scored this inning pick the tier: none, one or two, or three and more.
            // Example: team 3, opponent 4 and inningScore 1 give myInitScore 3, so 3 >= 3 passes,
            // and one run with the team not ahead gives ON_WIN_LOSE_POINT_SMALL_LEAD_CHANGE.
            if (myScore >= myInitScore)
            {
                if (inningScore <= 0)
                {
                    return INNING_END_EMOTION_TYPE.ON_WIN_LOSE_POINT_ZERO;
                }
                else if (inningScore <= 2)
                {
                    // 해설용으로 동점인 경우에는 전세역전 리딩체인지 대사를 호출
                    if (myScore <= enemyScore)
                    {
                        return INNING_END_EMOTION_TYPE.ON_WIN_LOSE_POINT_SMALL_LEAD_CHANGE;
                    }

                    else if ((myScore - enemyScore) <= 2)
                    {
                        return INNING_END_EMOTION_TYPE.ON_WIN_LOSE_POINT_SMALL_SMALL_LEAD;
                    }
                    else
                    {
                        return INNING_END_EMOTION_TYPE.ON_WIN_LOSE_POINT_SMALL_BIG_LEAD;
                    }
                }
                else
                {
                    return INNING_END_EMOTION_TYPE.ON_WIN_LOSE_POINT_BIG;
                }
            }

            // Reached only when the team's score is below myInitScore. With no runs this inning, a
            // deficit of one or two and a deficit of three or more get separate results, and with
            // runs the result is ON_LOSE_LOSE_POINT. A zero-run inning where the team is level or
            // ahead falls through to None.
            if (myScore < myInitScore)
            {
                if (inningScore <= 0)
                {
                    if (((myScore - enemyScore) <= -1) && ((myScore - enemyScore) >= -2))
                    {
                        return INNING_END_EMOTION_TYPE.ON_LOSE_SMALL_LEAD_LOSE_POINT_ZERO;
                    }
                    else if ((myScore - enemyScore) <= -3)
                    {
                        return INNING_END_EMOTION_TYPE.ON_LOSE_BIG_LEAD_LOSE_POINT_ZERO;
                    }
                }
                else
                {
                    return INNING_END_EMOTION_TYPE.ON_LOSE_LOSE_POINT;
                }
            }

            return INNING_END_EMOTION_TYPE.None;
        }

        /// <summary> 에러플레이 최대수 조사</summary>
        public static bool IsErrorMaxCount(bool isHomeTeam)
        {
            // The two branches differ only in which side's error record is read. The limit comes
            // from LerpByStat between the ERR_TEAMOVERROLE_LIMIT_MAX and
            // ERR_TEAMOVERROLE_LIMIT_MIN values at a stat of 1.
            float defenseAVG = 0f;

            int errorCount;
            float errorMax;

            if (isHomeTeam)
            {
                errorCount = IUtility.gameMgr.gameInfo.gameScore.homeRecord.errors;
                errorMax = LerpByStat(AIDefenseConstTBL.GetData(AIDefenseConstantsType.ERR_TEAMOVERROLE_LIMIT_MAX), AIDefenseConstTBL.GetData(AIDefenseConstantsType.ERR_TEAMOVERROLE_LIMIT_MIN), 1f);
                Debug.LogFormat("팀 수비 오버롤 : {0}, 에러 최대 수 : {1}, 현재 에러 수 : {2}", defenseAVG, errorMax, errorCount);
            }
            else
            {
                errorCount = IUtility.gameMgr.gameInfo.gameScore.awayRecord.errors;
                errorMax = LerpByStat(AIDefenseConstTBL.GetData(AIDefenseConstantsType.ERR_TEAMOVERROLE_LIMIT_MAX), AIDefenseConstTBL.GetData(AIDefenseConstantsType.ERR_TEAMOVERROLE_LIMIT_MIN), 1f);
                Debug.LogFormat("팀 수비 오버롤 : {0}, 에러 최대 수 : {1}, 현재 에러 수 : {2}", defenseAVG, errorMax, errorCount);
            }

            // The int error count is compared with the float limit, so a limit of 2.4 stops at 3
            // errors while 2 errors still pass.
            if (errorCount >= errorMax)
            {
                Debug.LogFormat("더 이상 에러발생하면 안됩니다.");
                return true;
            }

            return false;
        }

        public static Color GetColor_HotCold(float pitchValue)
        {
            // Bands 1 to 3 tint blue, strongest at 1, and bands 4 to 6 tint red, strongest at 6,
            // all at alpha 0.4. ConvertUnit_HotCold only returns 1 to 6, so the white fallback is
            // reached only if that range changes.
            switch (ConvertUnit_HotCold(pitchValue))
            {
                case 1:
                    return new Color(0.23529412f, 0.23529412f, 1f, 0.4f);
                case 2:
                    return new Color(0.39215687f, 0.39215687f, 1f, 0.4f);
                case 3:
                    return new Color(0.8156863f, 0.8156863f, 1f, 0.4f);
                case 4:
                    return new Color(1f, 0.8627451f, 0.8627451f, 0.4f);
                case 5:
                    return new Color(1f, 0.5568628f, 0.5568628f, 0.4f);
                case 6:
                    return new Color(1f, 0.36078432f, 0.36078432f, 0.4f);
            }

            return Color.white;
        }

        /// <summary>투구득점 -> 색으로 변환</summary>
        public static int ConvertUnit_HotCold(float pitchValue)
        {
            float fPerColor1 = DefaultBatterTBL.GetData(DefaultBatterData.HotColdPerColor1);
            float fPerColor2 = DefaultBatterTBL.GetData(DefaultBatterData.HotColdPerColor2);
            float fPerColor3 = DefaultBatterTBL.GetData(DefaultBatterData.HotColdPerColor3);
            float fPerColor4 = DefaultBatterTBL.GetData(DefaultBatterData.HotColdPerColor4);
            float fPerColor5 = DefaultBatterTBL.GetData(DefaultBatterData.HotColdPerColor5);

            // The five thresholds are read as ascending, and the first one the value falls
            // strictly below decides the band. Example with thresholds 10, 20, 30, 40 and 50: 25
            // gives 3, and 50 gives 6 because equality moves up a band.
            if (pitchValue < fPerColor1) return 1;
            if (pitchValue < fPerColor2) return 2;
            if (pitchValue < fPerColor3) return 3;
            if (pitchValue < fPerColor4) return 4;
            if (pitchValue < fPerColor5) return 5;

            return 6;
        }

        public static Color GetColor_PitchResponse(float pitchResponse)
        {
            // The fixed cut points 1, 2.5, 5 and 7.5 step from white to full yellow, all at alpha
            // 0.8. A boundary value such as 2.5 takes the next band up.
            if (pitchResponse < 1f)
            {
                return new Color(1f, 1f, 1f, 0.8f);
            }
            else if (pitchResponse < 2.5f)
            {
                return new Color(1f, 0.9490196f, 0.8f, 0.8f);
            }
            else if (pitchResponse < 5f)
            {
                return new Color(1f, 0.9019608f, 0.6f, 0.8f);
            }
            else if (pitchResponse < 7.5f)
            {
                return new Color(1f, 0.8509804f, 0.4f, 0.8f);
            }
            else
            {
                return new Color(1f, 1f, 0f, 0.8f);
            }
        }

        /// <summary>능력치를 단계로 변경</summary>
        public static int ConvertUnit_PitchLocation(float pitchResponse)
        {
            // Uses the same banding as ConvertUnit_HotCold but with the PitchPerColor thresholds:
            // equal values move up a band, and anything at or above the fifth threshold gives 6.
            float fPerColor1 = DefaultBatterTBL.GetData(DefaultBatterData.PitchPerColor1);
            float fPerColor2 = DefaultBatterTBL.GetData(DefaultBatterData.PitchPerColor2);
            float fPerColor3 = DefaultBatterTBL.GetData(DefaultBatterData.PitchPerColor3);
            float fPerColor4 = DefaultBatterTBL.GetData(DefaultBatterData.PitchPerColor4);
            float fPerColor5 = DefaultBatterTBL.GetData(DefaultBatterData.PitchPerColor5);

            if (pitchResponse < fPerColor1) return 1;
            if (pitchResponse < fPerColor2) return 2;
            if (pitchResponse < fPerColor3) return 3;
            if (pitchResponse < fPerColor4) return 4;
            if (pitchResponse < fPerColor5) return 5;

            return 6;
        }

        /// <summary> 릴리즈 </summary>
        public static void GetPitchReleaseUIInfo(out float normalAngle, out float goodAngle, out float perfectAngle, out float indicatorSpeedMultiplier)
        {
            // These are fixed values and are not read from any table.
            normalAngle = 45f;
            goodAngle = 20f;
            perfectAngle = 9f;
            indicatorSpeedMultiplier = 80f;
        }

        /// <summary> 투수의 투구 제구력에 의한 투구 분포 반경 획득 </summary>
        /// <returns> 투구 분포 반경 </returns>
        public static float GetPitchControlRange(Vector2 pitchPos)
        {
            // 존 경계선의 값에 따른 기본값
            float ControlDirection1 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingControlDirectionCenter);
            // The three table values are radii at the zone centre, at its border and far outside
            // it, and the pitch position decides where between them the base radius sits.
            float ControlDirection2 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingControlDirectionBorder);
            float ControlDirection3 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingControlDirectionOutMost);
            float PitchRadius = 0f;

            // Each axis distance from the centre is normalised so the zone edge is 1, with x
            // measured from 0 because the zone is centred there, and the larger of the two is
            // used. Example with the default zone: (0.1375, 0.72) gives 0.5 across and 0 up, so
            // nHalf is 0.5 and the base radius is halfway between the centre and border values.
            float nHalfWidth = Mathf.Abs(pitchPos.x) / (strikeZoneSize.width * 0.5f);
            float nHalfHeight = Mathf.Abs(pitchPos.y - strikeZoneCenter.y) / (strikeZoneSize.height * 0.5f);

            float nHalf = (nHalfWidth > nHalfHeight) ? nHalfWidth : nHalfHeight;

            // Inside the zone, the radius moves linearly from the centre value to the border
            // value. Beyond it, only the fractional part is kept and flipped, so 1.3 becomes 0.7
            // and the radius sits 70 percent of the way from the out-most value to the border
            // value; 2.3 also gives 0.7. Exactly 1 takes the inside branch and gives the border
            // value.
            if (1f < nHalf)
            {
                nHalf = 1f - (nHalf % 1f);
                PitchRadius = ControlDirection3 + nHalf * (ControlDirection2 - ControlDirection3);
            }
            else
            {
                PitchRadius = ControlDirection1 + nHalf * (ControlDirection2 - ControlDirection1);
            }



            float playerStat = 40f;  // 40 미만일때도 정상동작을 하기 위해서 40으로 결정
            // The batter's B_GuessHit stat feeds the pitcher-versus-batter correction below, so a
            // current batter must exist when this runs.
            float batterStat = IUtility.gameMgr.attackTeam.curBatter.playerAttribute.GetStat(PlayerDetailStat.B_GuessHit);
            float addStatMax;
            float addStatMin;
            float correctionStat;

            // 위기상황
            if (IsCrisis() == false)
            {
                // With no runner on second or third, the normal command stat and table keys are
                // used; otherwise the crisis stat and the scoring-position keys replace them.
                // Either way, playerStat's initial 40 is overwritten.
                playerStat = IUtility.gameMgr.defenseTeam.pitcher.playerAttribute.GetStat(PlayerDetailStat.P_Command_Normal);
                addStatMax = AddPitcherTBL.GetData(AddPitcherData.Add_NormalControlDirection_Max);
                addStatMin = AddPitcherTBL.GetData(AddPitcherData.Add_NormalControlDirection_Min);
                correctionStat = CorrectionStatValueTBL.GetData(CorrectionStatValueData.NormalPitchDirection_Limit) * 0.01f;
            }
            else // 찬스상황
            {
                playerStat = IUtility.gameMgr.defenseTeam.pitcher.playerAttribute.GetStat(PlayerDetailStat.P_Command_Crisis);
                addStatMax = AddPitcherTBL.GetData(AddPitcherData.Add_ScoringPositionControlDirection_Max);
                addStatMin = AddPitcherTBL.GetData(AddPitcherData.Add_ScoringPositionControlDirection_Min);
                correctionStat = CorrectionStatValueTBL.GetData(CorrectionStatValueData.PinchPitchDirection_Limit) * 0.01f;
            }

            // 투구 반경 계산
            float addRadius = LerpByStat(addStatMin, addStatMax, playerStat);
            // The stat-lerped bonus is added to the position-based radius; a stat below the lower
            // limit still adds exactly addStatMin.
            PitchRadius += addRadius;

            // 035. 제구력 - 투수 -> 반경에 대각선 보정
            float statVSValue = CorrectionStatVS(playerStat, batterStat);

            // 확률 보정
            PitchRadius *= (1f + correctionStat * statVSValue);


            // The correction multiplies the radius by 1 + limit × versus value. Example: a table
            // limit of 20 (0.2 after scaling) and a versus value of 1.1 give a factor of 1.22. A
            // negative radius is floored at 0 before the final scale.
            if (PitchRadius < 0f)
            {
                return 0f;
            }

            // The radius is scaled by 0.072 before return, and CorrectionPitchPos multiplies its
            // random offset by this value.
            PitchRadius = PitchRadius * 0.072f;
            return PitchRadius;
        }

        public static Vector2 CorrectionPitchPos(Vector2 pitchPos)
        {
            // Returns an offset to add to the intended spot, not a final position: the radius from
            // GetPitchControlRange times a shaped random vector.
            float radius = GetPitchControlRange(pitchPos);

            Vector2 randPos = UnityEngine.Random.insideUnitCircle;
            float rand = UnityEngine.Random.Range(0f, 1f);

            float min;
            float max;

            float boundary1 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary1Prob);
            float boundary2 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary2Prob);
            float boundary3 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary3Prob);
            float boundary4 = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary4Prob);

            // One draw picks one of five distance bands using cumulative probabilities. Example:
            // with probabilities 0.4, 0.3, 0.2 and 0.05, a draw of 0.55 fails the first test and
            // passes the second (0.55 < 0.7), giving the Boundary1 to Boundary2 band. Draws at or
            // above the sum of all four use the Boundary4 to Boundary5 band.
            if (rand < boundary1)
            {
                min = 0f;
                max = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary1);
            }
            else if (rand < (boundary1 + boundary2))
            {
                min = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary1);
                max = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary2);
            }
            else if (rand < (boundary1 + boundary2 + boundary3))
            {
                min = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary2);
                max = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary3);
            }
            else if (rand < (boundary1 + boundary2 + boundary3 + boundary4))
            {
                min = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary3);
                max = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary4);
            }
            else
            {
                min = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary4);
                max = DefaultPitcherTBL.GetData(DefaultPitcherData.PitchingTensionBoundary5);
            }

            // Each axis of the unit-circle sample is pushed away from zero: a positive value v
            // becomes min + v × (max - min), and a negative one becomes its mirror. Example: with
            // min 0.2 and max 0.5, x = -0.4 gives -0.4 × 0.3 - 0.2 = -0.32.
            if (randPos.x < 0)
            {
                randPos.x = randPos.x * (max - min) - min;
            }
            else
            {
                randPos.x = randPos.x * (max - min) + min;
            }
            if (randPos.y < 0)
            {
                randPos.y = randPos.y * (max - min) - min;
            }
            else
            {
                randPos.y = randPos.y * (max - min) + min;
            }

            Debug.LogWarningFormat("[_PITCHER_] 투구 분포 : {0} ~ {1}", min, max);
            return randPos * radius;
        }

        public static bool IsCrisis()
        {
            // Runners are looked up by their runner positions on the player manager, so a runner
            // on first alone does not count.
            if (IUtility.gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B) != null ||
                IUtility.gameMgr.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B) != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 포심/싱커 인지 아닌지
        /// </summary>
        public static bool IsFastBall(Player pitcher, int pitchTID)
        {
            var type = pitcher.playerAttribute.GetPitchTypeByID(pitchTID);
            // Only these four PitchType values count as a fastball; every other type returns
            // false.
            if (type == PitchType.Pitch00 || type == PitchType.Pitch02 || type == PitchType.Pitch06 || type == PitchType.Pitch07)
            {
                return true;
            }

            return false;
        }

        /// <summary>포수 포수시작점(69.66m로 고정) 별 캐치모션</summary>
        public static void GetCatcherCatchMotion(Vector3 Pos, out int nMotion, out int nMotionEx)
        {
            // The zone is enlarged by 1.4 around its own centre and split into thirds, so every
            // catch column and row is wider than the strike zone's own thirds.
            float width = strikeZoneSize.width;
            float height = strikeZoneSize.height;
            float ymin = strikeZoneSize.yMin;

            Vector2 center = new Vector3(0f, ymin + height * 0.5f);

            width *= 1.4f;
            height *= 1.4f;

            // 포수 좌표 변경
            float w = width / 3;
            float h = height / 3; // 컬럼에 오차범위가 있기 때문에 조금확장

            float posW = Pos.x + width * 0.5f;
            // posW shifts x so the enlarged zone's left edge is 0. The cast truncates toward zero,
            // so a slightly negative posW still gives column 0, and the separate sign test below
            // catches that case. Example with the default zone: width 0.77 and w 0.2567, so x =
            // 0.3 gives posW 0.685 and column 2.
            int nW = (int)(posW / w);
            int nViewW = 0;

            bool bOutside = false;
            int nPosW = nW;
            int nPosH = 0;

            // nW is clamped to 0..2 for the in-zone motion, while nPosW keeps -1 or 3 for the
            // outside motion when the pitch lies beyond the enlarged width.
            if (nW >= 3)
            {
                bOutside = true;
                nW = 2;
                nPosW = 3;
            }
            else if (nW > 2)
            {
                nW = 2;
            }
            else if ((posW / w) < 0)
            {
                bOutside = true;
                nW = 0;
                nPosW = -1;
            }

            // Rows count up from the bottom: more than half a row above centre gives row 2, within
            // half a row gives 1, and more than half a row below gives 0. Example: y = 0.9 with
            // the default zone is 0.18 above the 0.72 centre, which exceeds 0.14, so row 2, and it
            // stays under the 1.14 top, so it is not outside.
            float posH = Pos.y - center.y;
            if (posH > 0)
            {
                if (posH > (h * 0.5f))
                {
                    nViewW = 2;
                    if (Pos.y > center.y + height * 0.5f)
                    {
                        bOutside = true;
                        nPosH = 3;
                    }
                    else
                    {
                        nPosH = 2;
                    }
                }
                else
                {
                    nViewW = 1;
                    nPosH = 1;
                }
            }
            else if (Mathf.Abs(posH) > (h * 0.5f))
            {
                nViewW = 0;
                // The low outside test uses 0.6 of the enlarged height below centre, while the
                // high test uses 0.5 above it. A low pitch that is not that far down keeps nPosH
                // at 0.
                if (Pos.y < (center.y - height * 0.6f))
                {
                    nPosH = -1;
                    bOutside = true;
                }
            }
            else
            {
                nViewW = 1;
                nPosH = 1;
            }

            // nMotion always uses the clamped column and view row; the traced example (column 2,
            // row 2) maps to motion 1. nMotionEx differs only when the pitch is outside, where it
            // uses the unclamped column and row.
            nMotion = GetCatchPos(GetCatcherMotionNo(nW, nViewW));

            nMotionEx = nMotion;
            if (bOutside)
            {
                nMotionEx = GetCatchPos(GetCatcherMotionNo(nPosW, nPosH));
            }
        }

        private static int GetCatchPos(int nMotion)
        {
            // Values 1 to 17 pass through unchanged and anything else becomes 5;
            // GetCatcherMotionNo only returns values from 1 to 17.
            switch (nMotion)
            {
                case 1:
                    return 1;
                case 2:
                    return 2;
                case 3:
                    return 3;
                case 4:
                    return 4;
                case 5:
                    return 5;
                case 6:
                    return 6;
                case 7:
                    return 7;
                case 8:
                    return 8;
                case 9:
                    return 9;
                case 10:
                    return 10;
                case 11:
                    return 11;
                case 12:
                    return 12;
                case 13:
                    return 13;
                case 14:
                    return 14;
                case 15:
                    return 15;
                case 16:
                    return 16;
                case 17:
                    return 17;
            }

            return 5;
        }

        private static int GetCatcherMotionNo(int xIndex, int yIndex)
        {
            // Columns run from -1, left of the enlarged zone, to 3, right of it. In
            // GetCatcherCatchMotion, rows 2 and 3 lie above centre and rows 0 and -1 below it.
            // Inside columns 0 to 2 the motions form a grid; for example, row 1 gives 6, 5 and 4
            // from left to right. Unmatched pairs return 1.
            switch (xIndex)
            {
                case -1:
                    {
                        if (yIndex == -1) //North OutSide
                        {
                            return 17;
                        }
                        if (yIndex == 0)//North
                        {
                            return 17;
                        }
                        if (yIndex == 1)//Middle
                        {
                            return 14;
                        }
                        if (yIndex == 2)//South
                        {
                            return 12;
                        }
                        if (yIndex == 3)//South OutSide
                        {
                            return 12;
                        }
                        break;
                    }
                case 0:
                    {
                        if (yIndex == -1) //North OutSide
                        {
                            return 17;
                        }
                        if (yIndex == 0)//North
                        {
                            return 9;
                        }
                        if (yIndex == 1)//Middle
                        {
                            return 6;
                        }
                        if (yIndex == 2)//South
                        {
                            return 3;
                        }
                        if (yIndex == 3)//South OutSide
                        {
                            return 12;
                        }
                        break;
                    }
                case 1:
                    {
                        if (yIndex == -1) //North OutSide
                        {
                            return 16;
                        }
                        if (yIndex == 0)//North
                        {
                            return 8;
                        }
                        if (yIndex == 1)//Middle
                        {
                            return 5;
                        }
                        if (yIndex == 2)//South
                        {
                            return 2;
                        }
                        if (yIndex == 3)//South OutSide
                        {
                            return 11;
                        }
                        break;
                    }
                case 2:
                    {
                        if (yIndex == -1) //North OutSide
                        {
                            return 15;
                        }
                        if (yIndex == 0)//North
                        {
                            return 7;
                        }
                        if (yIndex == 1)//Middle
                        {
                            return 4;
                        }
                        if (yIndex == 2)//South
                        {
                            return 1;
                        }
                        if (yIndex == 3)//South OutSide
                        {
                            return 10;
                        }
                        break;
                    }
                case 3:
                    {
                        if (yIndex == -1) //North OutSide
                        {
                            return 15;
                        }
                        if (yIndex == 0)//North
                        {
                            return 15;
                        }
                        if (yIndex == 1)//Middle
                        {
                            return 13;
                        }
                        if (yIndex == 2)//South
                        {
                            return 10;
                        }
                        if (yIndex == 3)//South OutSide
                        {
                            return 10;
                        }
                        break;
                    }
            }

            return 1;
        }
    }
}
