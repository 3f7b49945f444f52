/*
 * Turns a UnitEnum.PlayerRecord key into a localized label, a float value or a display string for
 * a player's batting or pitching statistics. GetRecord takes a player from the live Match
 * singleton, either the current batter or the defending pitcher, and returns that player's pitcher
 * or batter record. GetRecordValue(IRecord) reads the record's recordType tag and forwards to one
 * of four typed overloads, for BatterRecord, PitcherRecord, TotalRecord and RealRecord. The
 * GetRecordValueString overloads cover the same record kinds but return formatted text. The class
 * keeps no fields, so no call order is required. A missing record gives zero or zero-shaped text,
 * while a key an overload has no case for gives 0, an empty name or a dash.
 */
using System;
using UnityEngine;
using Game.Match;

namespace Manage.Record
{
    /// <summary>
    /// Static helper with no fields. Each lookup is a switch over the same key enum. To add a
    /// PlayerRecord value, add a case to GetRecordName, to IsBatterRecord if it is a batting key,
    /// and to every value and string overload that should support it. Otherwise the new key
    /// silently falls to the default return of each method.
    /// </summary>
    public static class Utility
    {
        #region 記錄部分

        /// <summary>
        /// 取得記錄
        /// </summary>
        public static IRecord GetRecord(bool isBatter)
        {
            // The flag chooses which player to look up, not which record. True takes the attacking
            // team's current batter and false takes the defending team's pitcher. The overload
            // below then decides between the two records by that player's own isPitcher flag.
            if(isBatter)
            {
                // Requires Match.Instance and its attackTeam to be set. A null curBatter would
                // throw a NullReferenceException inside the overload when isPitcher is read.
                return GetRecord(Match.Instance.attackTeam.curBatter);
            }
            else
            {
                // Same path for the defending side: the pitcher field of defenseTeam is passed on
                // unchanged, with the same non-null requirement.
                return GetRecord(Match.Instance.defenseTeam.pitcher);
            }
        }

        /// <summary>
        /// 取得記錄
        /// </summary>
        public static IRecord GetRecord(Match.Player player)
        {
            var gameMode = Match.Instance.MatchInfo.gameMode;
            // The choice depends only on isPitcher. A pitcher gets sPitcherRec even when reached
            // through the batter branch above, and any other player gets sBatterRec.
            return player.isPitcher ? player.sPitcherRec : player.sBatterRec;
        }

        #endregion
        #region 取得記錄名稱
        /// <summary>
        /// Resolves a key to its display label by passing a fixed numeric text id to
        /// Manage.Utility.GetString. The switch holds no other logic, so to change a label you
        /// change its id here.
        /// </summary>
        public static string GetRecordName(UnitEnum.PlayerRecord recordType)
        {
            // Each case returns at once, so there is no fall-through between the batting and
            // pitching groups, and the regions only group the cases visually.
            switch (recordType) 
            {
                #region 一般
                #region 打者記錄

                #region S
                // B_Game and P_Game pass the same id, so both sides show the same games label.
                case UnitEnum.PlayerRecord.B_Game:
                    return Manage.Utility.GetString(900148);
                case UnitEnum.PlayerRecord.B_Bat:
                    return Manage.Utility.GetString(900101);
                // B_SacrificeHit and P_SacrificeHit also share an id. So do the Balls, BallD and
                // Error pairs further down.
                case UnitEnum.PlayerRecord.B_SacrificeHit:
                    return Manage.Utility.GetString(900102);
                case UnitEnum.PlayerRecord.B_Hit1:
                    return Manage.Utility.GetString(900170);
                case UnitEnum.PlayerRecord.B_Hit2:
                    return Manage.Utility.GetString(900104);
                case UnitEnum.PlayerRecord.B_Hit3:
                    return Manage.Utility.GetString(900105);
                case UnitEnum.PlayerRecord.B_Homerun:
                    return Manage.Utility.GetString(900106);
                case UnitEnum.PlayerRecord.B_RBI:
                    return Manage.Utility.GetString(900107);
                case UnitEnum.PlayerRecord.B_Runs:
                    return Manage.Utility.GetString(900108);
                case UnitEnum.PlayerRecord.B_StrikeOut:
                    return Manage.Utility.GetString(900109);
                case UnitEnum.PlayerRecord.B_Balls:
                    return Manage.Utility.GetString(900110);
                case UnitEnum.PlayerRecord.B_BallD:
                    return Manage.Utility.GetString(900111);
                case UnitEnum.PlayerRecord.B_StealTry:
                    return Manage.Utility.GetString(900369);
                // B_StealSuccess and B_SB are separate keys with separate label ids here. The
                // value and string overloads for batter and total records read the same
                // StealSuccess counter for both.
                case UnitEnum.PlayerRecord.B_StealSuccess:
                    return Manage.Utility.GetString(900359);
                case UnitEnum.PlayerRecord.B_SB:
                    return Manage.Utility.GetString(900112);
                case UnitEnum.PlayerRecord.B_AB:
                    return Manage.Utility.GetString(900113);
                case UnitEnum.PlayerRecord.B_HIT:
                    return Manage.Utility.GetString(900114);
                case UnitEnum.PlayerRecord.B_AVG:
                    return Manage.Utility.GetString(900115);
                case UnitEnum.PlayerRecord.B_OBP:
                    return Manage.Utility.GetString(900116);
                case UnitEnum.PlayerRecord.B_SLG:
                    return Manage.Utility.GetString(900117);
                case UnitEnum.PlayerRecord.B_OPS:
                    return Manage.Utility.GetString(900118);
                case UnitEnum.PlayerRecord.B_Error:
                    return Manage.Utility.GetString(900368);
                #endregion
                #endregion

                #region 投手記錄

                #region P
                // Pitching keys start here. P_Game reuses the id of the batter games label.
                case UnitEnum.PlayerRecord.P_Game:
                    return Manage.Utility.GetString(900148);
                case UnitEnum.PlayerRecord.P_Outs:
                    return Manage.Utility.GetString(900119);
                case UnitEnum.PlayerRecord.P_Win:
                    return Manage.Utility.GetString(900121);
                case UnitEnum.PlayerRecord.P_Lose:
                    return Manage.Utility.GetString(900123);
                case UnitEnum.PlayerRecord.P_Save:
                    return Manage.Utility.GetString(900125);
                case UnitEnum.PlayerRecord.P_OpponentBat:
                    return Manage.Utility.GetString(900389);
                case UnitEnum.PlayerRecord.P_SacrificeHit:
                    return Manage.Utility.GetString(900102);
                case UnitEnum.PlayerRecord.P_PHit:
                    return Manage.Utility.GetString(900127);
                case UnitEnum.PlayerRecord.P_PHomerun:
                    return Manage.Utility.GetString(900128);
                case UnitEnum.PlayerRecord.P_PRuns:
                    return Manage.Utility.GetString(900129);
                case UnitEnum.PlayerRecord.P_PStrikeOut:
                    return Manage.Utility.GetString(900130);
                case UnitEnum.PlayerRecord.P_Balls:
                    return Manage.Utility.GetString(900110);
                case UnitEnum.PlayerRecord.P_BallD:
                    return Manage.Utility.GetString(900111);
                case UnitEnum.PlayerRecord.P_QS:
                    return Manage.Utility.GetString(900131);
                case UnitEnum.PlayerRecord.P_CG:
                    return Manage.Utility.GetString(900132);
                case UnitEnum.PlayerRecord.P_SHO:
                    return Manage.Utility.GetString(900133);
                case UnitEnum.PlayerRecord.P_Inning:
                    return Manage.Utility.GetString(900134);
                case UnitEnum.PlayerRecord.P_BSD:
                    return Manage.Utility.GetString(900135);
                case UnitEnum.PlayerRecord.P_ERA:
                    return Manage.Utility.GetString(900136);
                case UnitEnum.PlayerRecord.P_OBA:
                    return Manage.Utility.GetString(900137);
                case UnitEnum.PlayerRecord.P_WHIP:
                    return Manage.Utility.GetString(900138);
                case UnitEnum.PlayerRecord.P_Hold:
                    return Manage.Utility.GetString(900149); 
                case UnitEnum.PlayerRecord.P_WinRate:
                    return Manage.Utility.GetString(900166);
                case UnitEnum.PlayerRecord.P_Kp9:
                    return Manage.Utility.GetString(900167);
                case UnitEnum.PlayerRecord.P_BBp9:
                    return Manage.Utility.GetString(900168);
                case UnitEnum.PlayerRecord.P_BBpK:
                    return Manage.Utility.GetString(900169);
                case UnitEnum.PlayerRecord.P_Error:
                    return Manage.Utility.GetString(900368);
                // P_WIN_LOSE and P_SAVE_HOLD have labels here but no case in any GetRecordValue
                // overload, so their numeric value is always 0. Only the string overloads build
                // them, by joining two counts.
                case UnitEnum.PlayerRecord.P_WIN_LOSE:
                    return Manage.Utility.GetString(900387);
                case UnitEnum.PlayerRecord.P_SAVE_HOLD:
                    return Manage.Utility.GetString(900388);
                #endregion
                #endregion
                #endregion
            }         

            // Reached for any key without a case, so callers get an empty label rather than an
            // exception.
            return string.Empty;
        }
        #endregion

        #region 判斷是否為打者記錄
        /// <summary>
        /// Classifies a key as batting by listing the keys explicitly rather than testing a name
        /// prefix. The cases are in a switch, so their order has no effect.
        /// </summary>
        public static bool IsBatterRecord(UnitEnum.PlayerRecord recordType)
        {
            switch (recordType)
            {
                // The keys listed here share one return and must match the batting cases that
                // GetRecordName and the value overloads handle.
                case UnitEnum.PlayerRecord.B_Game:
                case UnitEnum.PlayerRecord.B_Bat:
                case UnitEnum.PlayerRecord.B_SacrificeHit:
                case UnitEnum.PlayerRecord.B_Hit1:
                case UnitEnum.PlayerRecord.B_Hit2:
                case UnitEnum.PlayerRecord.B_Hit3:
                case UnitEnum.PlayerRecord.B_Homerun:
                case UnitEnum.PlayerRecord.B_RBI:
                case UnitEnum.PlayerRecord.B_Runs:
                case UnitEnum.PlayerRecord.B_StrikeOut:
                case UnitEnum.PlayerRecord.B_Balls:
                case UnitEnum.PlayerRecord.B_BallD:
                case UnitEnum.PlayerRecord.B_StealTry:
                case UnitEnum.PlayerRecord.B_SB:
                case UnitEnum.PlayerRecord.B_AB:
                case UnitEnum.PlayerRecord.B_HIT:
                case UnitEnum.PlayerRecord.B_AVG:
                case UnitEnum.PlayerRecord.B_OBP:
                case UnitEnum.PlayerRecord.B_SLG:
                case UnitEnum.PlayerRecord.B_OPS:
                case UnitEnum.PlayerRecord.B_Error:
                    return true;
                // B_StealSuccess has its own case that returns false, so this method does not
                // report it as a batting key even though it carries the same prefix as the keys
                // above.
                case UnitEnum.PlayerRecord.B_StealSuccess:
                    return false;
            }
            // Every pitching key, including P_WIN_LOSE and P_SAVE_HOLD, and any value outside the
            // switch reaches this line and reports false.
            return false;
        }
        #endregion

        #region 取得記錄
        /// <summary>
        /// Dispatches on the record's own recordType tag and casts with the as operator. The cast
        /// target decides at compile time which typed overload runs.
        /// </summary>
        public static float GetRecordValue(UnitEnum.PlayerRecord recType ,IRecord record)
        {
            // Each branch repeats the null test, so a null record skips every branch and reaches
            // the final else. If the tag says Batter but the object is not a BatterRecord, as
            // yields null and the typed overload returns 0.
            if (record != null && record.recordType == RecordType.Batter)
            {
                return GetRecordValue(recType, record as BatterRecord);
            }
            else if (record != null && record.recordType == RecordType.Pitcher)
            {
                return GetRecordValue(recType, record as PitcherRecord);
            }
            else if (record != null && record.recordType == RecordType.Total)
            {
                // A TotalRecord goes to the overload that answers both batting and pitching keys.
                // The other three overloads answer only their own side.
                return GetRecordValue(recType, record as TotalRecord);
            }
            else if (record != null && record.recordType == RecordType.Real)
            {
                return GetRecordValue(recType, record as RealRecord);
            }
            else
            {
                // Reached for a null record or a recordType other than Batter, Pitcher, Total and
                // Real. It returns the same 0 a real empty stat would give.
                return 0;
            }
        }
        /// <summary>
        /// Pitcher-only reader. Counting stats come from GetRecord with a PitcherRecord.Type, while
        /// rate stats come from properties on the record. Any key not listed below yields 0.
        /// </summary>
        public static float GetRecordValue(UnitEnum.PlayerRecord recType, PitcherRecord record)
        {
            // The null check runs before the switch, so a null record returns 0 even for keys this
            // overload has no case for.
            if(record == null)
            {
                return 0;
            }
            switch (recType)
            {
                #region 一般投手記錄
                case UnitEnum.PlayerRecord.P_Game:
                    return record.GetRecord(PitcherRecord.Type.Game);
                case UnitEnum.PlayerRecord.P_Outs:
                    return record.GetRecord(PitcherRecord.Type.Outs);
                case UnitEnum.PlayerRecord.P_Win:
                    return record.GetRecord(PitcherRecord.Type.Win);
                case UnitEnum.PlayerRecord.P_Lose:
                    return record.GetRecord(PitcherRecord.Type.Lose);
                case UnitEnum.PlayerRecord.P_Hold:
                    return record.GetRecord(PitcherRecord.Type.Hold);
                case UnitEnum.PlayerRecord.P_Save:
                    return record.GetRecord(PitcherRecord.Type.Save);
                case UnitEnum.PlayerRecord.P_OpponentBat:
                    return record.GetRecord(PitcherRecord.Type.OpponentBat);
                case UnitEnum.PlayerRecord.P_SacrificeHit:
                    return record.GetRecord(PitcherRecord.Type.SacrificeHit);
                case UnitEnum.PlayerRecord.P_PHit:
                    return record.GetRecord(PitcherRecord.Type.PHit);
                case UnitEnum.PlayerRecord.P_PHomerun:
                    return record.GetRecord(PitcherRecord.Type.PHomerun);
                // P_PRuns reads the ER counter, so the value under this key is whatever ER holds,
                // not a separate runs counter.
                case UnitEnum.PlayerRecord.P_PRuns:
                    return record.GetRecord(PitcherRecord.Type.ER);
                case UnitEnum.PlayerRecord.P_PStrikeOut:
                    return record.GetRecord(PitcherRecord.Type.PStrikeOut);
                case UnitEnum.PlayerRecord.P_Balls:
                    return record.GetRecord(PitcherRecord.Type.Balls);
                case UnitEnum.PlayerRecord.P_BallD:
                    return record.GetRecord(PitcherRecord.Type.BallD);
                case UnitEnum.PlayerRecord.P_QS:
                    return record.GetRecord(PitcherRecord.Type.QS);
                case UnitEnum.PlayerRecord.P_CG:
                    return record.GetRecord(PitcherRecord.Type.CG);
                case UnitEnum.PlayerRecord.P_SHO:
                    return record.GetRecord(PitcherRecord.Type.SHO);
                case UnitEnum.PlayerRecord.P_Error:
                    return record.GetRecord(PitcherRecord.Type.PError);
                // From here on the values are read from properties of PitcherRecord instead of the
                // counter table. The formulas for BSD, Inning, ERA and the rest are defined on
                // that class.
                case UnitEnum.PlayerRecord.P_BSD:
                    return record.BSD;
                case UnitEnum.PlayerRecord.P_Inning:
                    return record.Inning;
                case UnitEnum.PlayerRecord.P_ERA:
                    return record.ERA;
                case UnitEnum.PlayerRecord.P_OBA:
                    return record.OBA;
                case UnitEnum.PlayerRecord.P_WHIP:
                    return record.WHIP;
                case UnitEnum.PlayerRecord.P_WinRate:
                    return record.WinRate;
                case UnitEnum.PlayerRecord.P_Kp9:
                    return record.Kp9;
                case UnitEnum.PlayerRecord.P_BBp9:
                    return record.BBp9;
                case UnitEnum.PlayerRecord.P_BBpK:
                    return record.BBpK;

                #endregion
            }

            // Batting keys, P_WIN_LOSE, P_SAVE_HOLD and unknown values end here with 0.
            return 0;
        }
        /// <summary>
        /// Batter-only reader built like the pitcher one: counters come through BatterRecord.Type
        /// and derived stats come through properties.
        /// </summary>
        public static float GetRecordValue(UnitEnum.PlayerRecord recType, BatterRecord record)
        {
            // As in the pitcher reader, a null record returns 0 before the key is looked at.
            if (record == null)
            {
                return 0;
            }

            switch (recType)
            {
                #region 一般打者記錄
                case UnitEnum.PlayerRecord.B_Game:
                    return record.GetRecord(BatterRecord.Type.Game);
                case UnitEnum.PlayerRecord.B_Bat:
                    return record.GetRecord(BatterRecord.Type.Bat);
                case UnitEnum.PlayerRecord.B_SacrificeHit:
                    return record.GetRecord(BatterRecord.Type.SacrificeHit);
                case UnitEnum.PlayerRecord.B_Hit1:
                    return record.GetRecord(BatterRecord.Type.Hit1);
                case UnitEnum.PlayerRecord.B_Hit2:
                    return record.GetRecord(BatterRecord.Type.Hit2);
                case UnitEnum.PlayerRecord.B_Hit3:
                    return record.GetRecord(BatterRecord.Type.Hit3);
                case UnitEnum.PlayerRecord.B_Homerun:
                    return record.GetRecord(BatterRecord.Type.Homerun);
                case UnitEnum.PlayerRecord.B_RBI:
                    return record.GetRecord(BatterRecord.Type.RBI);
                case UnitEnum.PlayerRecord.B_Runs:
                    return record.GetRecord(BatterRecord.Type.Runs);
                case UnitEnum.PlayerRecord.B_StrikeOut:
                    return record.GetRecord(BatterRecord.Type.StrikeOut);
                case UnitEnum.PlayerRecord.B_Balls:
                    return record.GetRecord(BatterRecord.Type.Balls);
                case UnitEnum.PlayerRecord.B_BallD:
                    return record.GetRecord(BatterRecord.Type.BallD);
                case UnitEnum.PlayerRecord.B_StealTry:
                    return record.GetRecord(BatterRecord.Type.StealTry);
                // B_SB and B_StealSuccess share one case, so both keys always return the same
                // StealSuccess count for a batter record.
                case UnitEnum.PlayerRecord.B_SB:
                case UnitEnum.PlayerRecord.B_StealSuccess:
                    return record.GetRecord(BatterRecord.Type.StealSuccess);
                case UnitEnum.PlayerRecord.B_Error:
                    return record.GetRecord(BatterRecord.Type.BError);
                // AB and HIT are read through properties rather than a Type lookup, so any change
                // to how they are derived belongs in BatterRecord.
                case UnitEnum.PlayerRecord.B_AB:
                    return record.AB;
                case UnitEnum.PlayerRecord.B_HIT:
                    return record.HIT;
                // AVG, OBP, SLG and OPS are returned as raw floats. Rounding to three places
                // happens only in the string overloads.
                case UnitEnum.PlayerRecord.B_AVG:
                    return record.AVG;
                case UnitEnum.PlayerRecord.B_OBP:
                    return record.OBP;
                case UnitEnum.PlayerRecord.B_SLG:
                    return record.SLG;
                case UnitEnum.PlayerRecord.B_OPS:
                    return record.OPS;
                    #endregion
            }

            // Pitching keys and the two combined keys get 0 from a batter record.
            return 0;
        }
        /// <summary>
        /// Reader for a record that answers both batting and pitching keys. It calls GetRecord with
        /// either a BatterRecord.Type or a PitcherRecord.Type, so TotalRecord must provide both
        /// lookups. Its case list is the union of the two overloads above.
        /// </summary>
        public static float GetRecordValue(UnitEnum.PlayerRecord recType, TotalRecord record)
        {
            if (record == null)
            {
                return 0;
            }

            // Each key appears once in the switch, so batting and pitching keys with a similar
            // name still read separate counters. For example, B_Game reads the batter Game and
            // P_Game reads the pitcher Game.
            switch (recType)
            {
                #region 一般打者記錄
                case UnitEnum.PlayerRecord.B_Game:
                    return record.GetRecord(BatterRecord.Type.Game);
                case UnitEnum.PlayerRecord.B_Bat:
                    return record.GetRecord(BatterRecord.Type.Bat);
                case UnitEnum.PlayerRecord.B_SacrificeHit:
                    return record.GetRecord(BatterRecord.Type.SacrificeHit);
                case UnitEnum.PlayerRecord.B_Hit1:
                    return record.GetRecord(BatterRecord.Type.Hit1);
                case UnitEnum.PlayerRecord.B_Hit2:
                    return record.GetRecord(BatterRecord.Type.Hit2);
                case UnitEnum.PlayerRecord.B_Hit3:
                    return record.GetRecord(BatterRecord.Type.Hit3);
                case UnitEnum.PlayerRecord.B_Homerun:
                    return record.GetRecord(BatterRecord.Type.Homerun);
                case UnitEnum.PlayerRecord.B_RBI:
                    return record.GetRecord(BatterRecord.Type.RBI);
                case UnitEnum.PlayerRecord.B_Runs:
                    return record.GetRecord(BatterRecord.Type.Runs);
                case UnitEnum.PlayerRecord.B_StrikeOut:
                    return record.GetRecord(BatterRecord.Type.StrikeOut);
                case UnitEnum.PlayerRecord.B_Balls:
                    return record.GetRecord(BatterRecord.Type.Balls);
                case UnitEnum.PlayerRecord.B_BallD:
                    return record.GetRecord(BatterRecord.Type.BallD);
                case UnitEnum.PlayerRecord.B_StealTry:
                    return record.GetRecord(BatterRecord.Type.StealTry);
                // As in the batter reader, B_SB and B_StealSuccess fall through to the same
                // StealSuccess counter.
                case UnitEnum.PlayerRecord.B_SB:
                case UnitEnum.PlayerRecord.B_StealSuccess:
                    return record.GetRecord(BatterRecord.Type.StealSuccess);
                case UnitEnum.PlayerRecord.B_Error:
                    return record.GetRecord(BatterRecord.Type.BError);
                case UnitEnum.PlayerRecord.B_AB:
                    return record.AB;
                case UnitEnum.PlayerRecord.B_HIT:
                    return record.HIT;
                case UnitEnum.PlayerRecord.B_AVG:
                    return record.AVG;
                case UnitEnum.PlayerRecord.B_OBP:
                    return record.OBP;
                case UnitEnum.PlayerRecord.B_SLG:
                    return record.SLG;
                case UnitEnum.PlayerRecord.B_OPS:
                    return record.OPS;
                #endregion

                #region 一般投手記錄
                // The pitching half follows, with the same keys and sources as the PitcherRecord
                // overload.
                case UnitEnum.PlayerRecord.P_Game:
                    return record.GetRecord(PitcherRecord.Type.Game);
                case UnitEnum.PlayerRecord.P_Outs:
                    return record.GetRecord(PitcherRecord.Type.Outs);
                case UnitEnum.PlayerRecord.P_Win:
                    return record.GetRecord(PitcherRecord.Type.Win);
                case UnitEnum.PlayerRecord.P_Lose:
                    return record.GetRecord(PitcherRecord.Type.Lose);
                case UnitEnum.PlayerRecord.P_Hold:
                    return record.GetRecord(PitcherRecord.Type.Hold);
                case UnitEnum.PlayerRecord.P_Save:
                    return record.GetRecord(PitcherRecord.Type.Save);
                case UnitEnum.PlayerRecord.P_OpponentBat:
                    return record.GetRecord(PitcherRecord.Type.OpponentBat);
                case UnitEnum.PlayerRecord.P_SacrificeHit:
                    return record.GetRecord(PitcherRecord.Type.SacrificeHit);
                case UnitEnum.PlayerRecord.P_PHit:
                    return record.GetRecord(PitcherRecord.Type.PHit);
                case UnitEnum.PlayerRecord.P_PHomerun:
                    return record.GetRecord(PitcherRecord.Type.PHomerun);
                // P_PRuns reads the ER counter here too.
                case UnitEnum.PlayerRecord.P_PRuns:
                    return record.GetRecord(PitcherRecord.Type.ER);
                case UnitEnum.PlayerRecord.P_PStrikeOut:
                    return record.GetRecord(PitcherRecord.Type.PStrikeOut);
                case UnitEnum.PlayerRecord.P_Balls:
                    return record.GetRecord(PitcherRecord.Type.Balls);
                case UnitEnum.PlayerRecord.P_BallD:
                    return record.GetRecord(PitcherRecord.Type.BallD);
                case UnitEnum.PlayerRecord.P_QS:
                    return record.GetRecord(PitcherRecord.Type.QS);
                case UnitEnum.PlayerRecord.P_CG:
                    return record.GetRecord(PitcherRecord.Type.CG);
                case UnitEnum.PlayerRecord.P_SHO:
                    return record.GetRecord(PitcherRecord.Type.SHO);
                case UnitEnum.PlayerRecord.P_Error:
                    return record.GetRecord(PitcherRecord.Type.PError);
                // The BSD value is read from the property P_BSD on TotalRecord, while
                // PitcherRecord exposes it as BSD. If you rename either property, update both
                // overloads and the string overloads that use them.
                case UnitEnum.PlayerRecord.P_BSD:
                    return record.P_BSD;
                case UnitEnum.PlayerRecord.P_Inning:
                    return record.Inning;
                case UnitEnum.PlayerRecord.P_ERA:
                    return record.ERA;
                case UnitEnum.PlayerRecord.P_OBA:
                    return record.OBA;
                case UnitEnum.PlayerRecord.P_WHIP:
                    return record.WHIP;
                case UnitEnum.PlayerRecord.P_WinRate:
                    return record.WinRate;
                case UnitEnum.PlayerRecord.P_Kp9:
                    return record.Kp9;
                case UnitEnum.PlayerRecord.P_BBp9:
                    return record.BBp9;
                case UnitEnum.PlayerRecord.P_BBpK:
                    return record.BBpK;
                #endregion
            }

            // Only P_WIN_LOSE, P_SAVE_HOLD and values outside both key sets return 0 here.
            return 0;
        }
        /// <summary>
        /// Reader for RealRecord, which is keyed by PlayerBaseRecord members instead of the Type
        /// enums and supports a smaller set of keys. Any key without a case, such as B_Game, B_OPS
        /// or P_Kp9, returns 0.
        /// </summary>
        public static float GetRecordValue(UnitEnum.PlayerRecord recType, RealRecord record)
        {
            if (record == null)
            {
                return 0;
            }

            // Batting and pitching cases are mixed in this switch. The order has no effect,
            // because each key matches at most one case.
            switch (recType)
            {                
                #region 打者記錄
                // Batting counters map one-to-one onto PlayerBaseRecord members. B_SB reads SB
                // directly, and B_StealSuccess has no case here, so it returns 0.
                case UnitEnum.PlayerRecord.B_Homerun:
                    return record.GetRecord(PlayerBaseRecord.HOMERUN);
                case UnitEnum.PlayerRecord.B_RBI:
                    return record.GetRecord(PlayerBaseRecord.RBI);
                case UnitEnum.PlayerRecord.B_SB:
                    return record.GetRecord(PlayerBaseRecord.SB);
                case UnitEnum.PlayerRecord.B_AB:
                    return record.GetRecord(PlayerBaseRecord.AB);
                case UnitEnum.PlayerRecord.B_HIT:
                    return record.GetRecord(PlayerBaseRecord.HIT);
                case UnitEnum.PlayerRecord.B_Runs:
                    return record.GetRecord(PlayerBaseRecord.Runs);
                case UnitEnum.PlayerRecord.B_Balls:
                    return record.GetRecord(PlayerBaseRecord.Balls);

                // BSD is read through the same GetRecord lookup as the counters here, not from a
                // property as in the pitcher and total readers.
                case UnitEnum.PlayerRecord.P_Hold:
                    return record.GetRecord(PlayerBaseRecord.HOLD);
                case UnitEnum.PlayerRecord.P_BSD:
                    return record.GetRecord(PlayerBaseRecord.BSD);

                // Batting rates also go through GetRecord, with the same call shape as the
                // counters. Whatever value is stored under the member is returned unrounded.
                case UnitEnum.PlayerRecord.B_AVG:
                    return record.GetRecord(PlayerBaseRecord.AVG);
                case UnitEnum.PlayerRecord.B_OBP:
                    return record.GetRecord(PlayerBaseRecord.OBP);
                case UnitEnum.PlayerRecord.B_SLG:
                    return record.GetRecord(PlayerBaseRecord.SLG);

                case UnitEnum.PlayerRecord.P_OBA:
                    return record.GetRecord(PlayerBaseRecord.OBA);
                case UnitEnum.PlayerRecord.P_WHIP:
                    return record.GetRecord(PlayerBaseRecord.WHIP);
                case UnitEnum.PlayerRecord.P_ERA:
                    return record.GetRecord(PlayerBaseRecord.ERA);
                // Inning is the only value in this reader taken from a property instead of
                // GetRecord.
                case UnitEnum.PlayerRecord.P_Inning:
                    return record.Inning;
                case UnitEnum.PlayerRecord.P_Win:
                    return record.GetRecord(PlayerBaseRecord.WIN);
                #endregion
                // P_Lose and P_Save read the LOSE and SAVE members, next to the WIN member used
                // just above.
                case UnitEnum.PlayerRecord.P_Lose:
                    return record.GetRecord(PlayerBaseRecord.LOSE);
                case UnitEnum.PlayerRecord.P_Save:
                    return record.GetRecord(PlayerBaseRecord.SAVE);
                // P_PStrikeOut reads the SO member.
                case UnitEnum.PlayerRecord.P_PStrikeOut:
                    return record.GetRecord(PlayerBaseRecord.SO);

                case UnitEnum.PlayerRecord.P_Game:
                    return record.GetRecord(PlayerBaseRecord.GAME);
                // P_Balls reads a member named P_Balls, separate from the Balls member that
                // B_Balls uses above.
                case UnitEnum.PlayerRecord.P_Balls:
                    return record.GetRecord(PlayerBaseRecord.P_Balls);
            }

            // Keys missing from this reduced set, including P_Outs, P_Kp9 and the combined keys,
            // end here with 0.
            return 0;
        }
        #endregion

        #region 取得記錄字串
        /// <summary>
        /// Text form of the PitcherRecord reader. Each case pairs a null fallback shaped like the
        /// real output with the formatted value, so an empty record shows 0, 0.00 or 0.000 instead
        /// of a dash.
        /// </summary>
        public static string GetRecordValueString(UnitEnum.PlayerRecord recType, PitcherRecord record)
        {
            // Unlike GetRecordValue, null is tested inside each case after the key has matched. A
            // key with no case returns a dash whether or not the record is null.
            switch (recType)
            {
                #region 一般投手記錄
                // Counters are passed to Manage.Utility.GetNumberString, so their exact text
                // depends on that helper rather than on a format string here.
                case UnitEnum.PlayerRecord.P_Game:
                    return record == null ? "0":Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Game));
                case UnitEnum.PlayerRecord.P_Outs:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Outs));
                case UnitEnum.PlayerRecord.P_Win:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Win));
                case UnitEnum.PlayerRecord.P_Lose:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Lose));
                case UnitEnum.PlayerRecord.P_Hold:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Hold));
                case UnitEnum.PlayerRecord.P_Save:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Save));
                case UnitEnum.PlayerRecord.P_OpponentBat:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.OpponentBat));
                case UnitEnum.PlayerRecord.P_SacrificeHit:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.SacrificeHit));
                case UnitEnum.PlayerRecord.P_PHit:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.PHit));
                case UnitEnum.PlayerRecord.P_PHomerun:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.PHomerun));
                case UnitEnum.PlayerRecord.P_PRuns:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.ER));
                case UnitEnum.PlayerRecord.P_PStrikeOut:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.PStrikeOut));
                case UnitEnum.PlayerRecord.P_Balls:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Balls));
                case UnitEnum.PlayerRecord.P_BallD:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.BallD));
                case UnitEnum.PlayerRecord.P_QS:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.QS));
                case UnitEnum.PlayerRecord.P_CG:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.CG));
                case UnitEnum.PlayerRecord.P_SHO:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.SHO));
                case UnitEnum.PlayerRecord.P_Error:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.PError));
                // BSD is cast to int before formatting, which truncates toward zero, so 2.9
                // becomes 2.
                case UnitEnum.PlayerRecord.P_BSD:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.BSD);
                // Innings use the record's own InningString, so their text form is decided by
                // PitcherRecord. The null fallback is a plain 0.
                case UnitEnum.PlayerRecord.P_Inning:
                    return record == null ? "0" : record.InningString;
                // Rates use .NET custom format strings, which round rather than cut and use the
                // current culture's decimal separator. An ERA of 3.456 prints 3.46, and 0 prints
                // 0.00.
                case UnitEnum.PlayerRecord.P_ERA:
                    return record == null ? "0.00" : record.ERA.ToString("0.00");
                // OBA and WinRate use three decimals here, so 0.2504 prints 0.250.
                case UnitEnum.PlayerRecord.P_OBA:
                    return record == null ? "0.000" : record.OBA.ToString("0.000");
                case UnitEnum.PlayerRecord.P_WHIP:
                    return record == null ? "0.00" : record.WHIP.ToString("0.00");
                case UnitEnum.PlayerRecord.P_WinRate:
                    return record == null ? "0.000" : record.WinRate.ToString("0.000");
                case UnitEnum.PlayerRecord.P_Kp9:
                    return record == null ? "0.00" : record.Kp9.ToString("0.00");
                case UnitEnum.PlayerRecord.P_BBp9:
                    return record == null ? "0.00" : record.BBp9.ToString("0.00");
                case UnitEnum.PlayerRecord.P_BBpK:
                    return record == null ? "0.00" : record.BBpK.ToString("0.00");
                // Built by calling this overload again for P_Win and P_Lose and joining the
                // results with a hyphen. If the win text is 12 and the loss text is 7, the result
                // is 12-7. A null record short-circuits to 0-0 before any recursion.
                case UnitEnum.PlayerRecord.P_WIN_LOSE:
                    return record == null ? "0-0":string.Format("{0}-{1}", GetRecordValueString(UnitEnum.PlayerRecord.P_Win, record),GetRecordValueString(UnitEnum.PlayerRecord.P_Lose,record));
                // Same pattern for saves then holds, so the save count is always the left number.
                case UnitEnum.PlayerRecord.P_SAVE_HOLD:
                    return record == null ? "0-0" : string.Format("{0}-{1}", GetRecordValueString(UnitEnum.PlayerRecord.P_Save, record), GetRecordValueString(UnitEnum.PlayerRecord.P_Hold, record));
                #endregion
            }
            // A dash marks a key this overload does not support, distinct from the zero-shaped
            // text used for a missing record.
            return "-";
        }
        /// <summary>
        /// Text form of the BatterRecord reader, with the same null-inside-each-case rule as the
        /// pitcher version.
        /// </summary>
        public static string GetRecordValueString(UnitEnum.PlayerRecord recType, BatterRecord record)
        {
            switch (recType)
            {
                #region 一般打者記錄
                case UnitEnum.PlayerRecord.B_Game:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Game));
                case UnitEnum.PlayerRecord.B_Bat:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Bat));
                case UnitEnum.PlayerRecord.B_SacrificeHit:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.SacrificeHit));
                case UnitEnum.PlayerRecord.B_Hit1:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Hit1));
                case UnitEnum.PlayerRecord.B_Hit2:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Hit2));
                case UnitEnum.PlayerRecord.B_Hit3:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Hit3));
                case UnitEnum.PlayerRecord.B_Homerun:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Homerun));
                case UnitEnum.PlayerRecord.B_RBI:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.RBI));
                case UnitEnum.PlayerRecord.B_Runs:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Runs));
                case UnitEnum.PlayerRecord.B_StrikeOut:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.StrikeOut));
                case UnitEnum.PlayerRecord.B_Balls:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Balls));
                case UnitEnum.PlayerRecord.B_BallD:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.BallD));
                case UnitEnum.PlayerRecord.B_StealTry:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.StealTry));
                // B_SB and B_StealSuccess share one case, so they always print the same text.
                case UnitEnum.PlayerRecord.B_SB:
                case UnitEnum.PlayerRecord.B_StealSuccess:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.StealSuccess));
                case UnitEnum.PlayerRecord.B_Error:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.BError));
                // AB and HIT are integer-style counts sent through GetNumberString, not through a
                // decimal format.
                case UnitEnum.PlayerRecord.B_AB:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.AB);
                case UnitEnum.PlayerRecord.B_HIT:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.HIT);
                // Batting rates always use three decimals, so an AVG of 0.3333 prints 0.333, and a
                // null record prints 0.000.
                case UnitEnum.PlayerRecord.B_AVG:
                    return record == null ? "0.000" : record.AVG.ToString("0.000");
                case UnitEnum.PlayerRecord.B_OBP:
                    return record == null ? "0.000" : record.OBP.ToString("0.000");
                case UnitEnum.PlayerRecord.B_SLG:
                    return record == null ? "0.000" : record.SLG.ToString("0.000");
                case UnitEnum.PlayerRecord.B_OPS:
                    return record == null ? "0.000" : record.OPS.ToString("0.000");
                    #endregion
            }
            // Pitching and combined keys get a dash from a batter record.
            return "-";
        }
        /// <summary>
        /// Text form of the combined reader. It covers every key of the batter and pitcher string
        /// overloads, including P_WIN_LOSE and P_SAVE_HOLD.
        /// </summary>
        public static string GetRecordValueString(UnitEnum.PlayerRecord recType, TotalRecord record)
        {
            switch (recType)
            {
                #region 一般打者記錄
                // The batting half follows, with the same formats as the BatterRecord string
                // overload.
                case UnitEnum.PlayerRecord.B_Game:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Game));
                case UnitEnum.PlayerRecord.B_Bat:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Bat));
                case UnitEnum.PlayerRecord.B_SacrificeHit:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.SacrificeHit));
                case UnitEnum.PlayerRecord.B_Hit1:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Hit1));
                case UnitEnum.PlayerRecord.B_Hit2:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Hit2));
                case UnitEnum.PlayerRecord.B_Hit3:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Hit3));
                case UnitEnum.PlayerRecord.B_Homerun:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Homerun));
                case UnitEnum.PlayerRecord.B_RBI:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.RBI));
                case UnitEnum.PlayerRecord.B_Runs:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Runs));
                case UnitEnum.PlayerRecord.B_StrikeOut:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.StrikeOut));
                case UnitEnum.PlayerRecord.B_Balls:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.Balls));
                case UnitEnum.PlayerRecord.B_BallD:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.BallD));
                case UnitEnum.PlayerRecord.B_StealTry:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.StealTry));
                case UnitEnum.PlayerRecord.B_SB:
                case UnitEnum.PlayerRecord.B_StealSuccess:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.StealSuccess));
                case UnitEnum.PlayerRecord.B_Error:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(BatterRecord.Type.BError));
                case UnitEnum.PlayerRecord.B_AB:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.AB);
                case UnitEnum.PlayerRecord.B_HIT:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.HIT);
                case UnitEnum.PlayerRecord.B_AVG:
                    return record == null ? "0.000" : record.AVG.ToString("0.000");
                case UnitEnum.PlayerRecord.B_OBP:
                    return record == null ? "0.000" : record.OBP.ToString("0.000");
                case UnitEnum.PlayerRecord.B_SLG:
                    return record == null ? "0.000" : record.SLG.ToString("0.000");
                case UnitEnum.PlayerRecord.B_OPS:
                    return record == null ? "0.000" : record.OPS.ToString("0.000");
                #endregion

                #region 一般投手記錄
                // The pitching half follows, reading pitcher counters through PitcherRecord.Type
                // on the same record.
                case UnitEnum.PlayerRecord.P_Game:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Game));
                case UnitEnum.PlayerRecord.P_Outs:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Outs));
                case UnitEnum.PlayerRecord.P_Win:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Win));
                case UnitEnum.PlayerRecord.P_Lose:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Lose));
                case UnitEnum.PlayerRecord.P_Hold:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Hold));
                case UnitEnum.PlayerRecord.P_Save:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Save));
                case UnitEnum.PlayerRecord.P_OpponentBat:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.OpponentBat));
                case UnitEnum.PlayerRecord.P_SacrificeHit:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.SacrificeHit));
                case UnitEnum.PlayerRecord.P_PHit:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.PHit));
                case UnitEnum.PlayerRecord.P_PHomerun:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.PHomerun));
                case UnitEnum.PlayerRecord.P_PRuns:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.ER));
                case UnitEnum.PlayerRecord.P_PStrikeOut:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.PStrikeOut));
                case UnitEnum.PlayerRecord.P_Balls:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.Balls));
                case UnitEnum.PlayerRecord.P_BallD:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.BallD));
                case UnitEnum.PlayerRecord.P_QS:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.QS));
                case UnitEnum.PlayerRecord.P_CG:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.CG));
                case UnitEnum.PlayerRecord.P_SHO:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.SHO));
                case UnitEnum.PlayerRecord.P_Error:
                    return record == null ? "0" : Manage.Utility.GetNumberString(record.GetRecord(PitcherRecord.Type.PError));
                // The int cast on P_BSD truncates toward zero, as in the pitcher overload.
                case UnitEnum.PlayerRecord.P_BSD:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.P_BSD);
                case UnitEnum.PlayerRecord.P_Inning:
                    return record == null ? "0" : record.InningString;
                case UnitEnum.PlayerRecord.P_ERA:
                    return record == null ? "0.00" : record.ERA.ToString("0.00");
                case UnitEnum.PlayerRecord.P_OBA:
                    return record == null ? "0.000" : record.OBA.ToString("0.000");
                case UnitEnum.PlayerRecord.P_WHIP:
                    return record == null ? "0.00" : record.WHIP.ToString("0.00");
                // P_WinRate is printed with two decimals here, so 0.6667 shows 0.67, while the
                // PitcherRecord overload prints the same value as 0.667.
                case UnitEnum.PlayerRecord.P_WinRate:
                    return record == null ? "0.00" : record.WinRate.ToString("0.00");
                case UnitEnum.PlayerRecord.P_Kp9:
                    return record == null ? "0.00" : record.Kp9.ToString("0.00");
                case UnitEnum.PlayerRecord.P_BBp9:
                    return record == null ? "0.00" : record.BBp9.ToString("0.00");
                case UnitEnum.PlayerRecord.P_BBpK:
                    return record == null ? "0.00" : record.BBpK.ToString("0.00");
                // The recursive calls resolve to this TotalRecord overload because the record is
                // typed TotalRecord, so wins and losses come from its pitcher counters.
                case UnitEnum.PlayerRecord.P_WIN_LOSE:
                    return record == null ? "0-0" : string.Format("{0}-{1}", GetRecordValueString(UnitEnum.PlayerRecord.P_Win, record), GetRecordValueString(UnitEnum.PlayerRecord.P_Lose, record));
                case UnitEnum.PlayerRecord.P_SAVE_HOLD:
                    return record == null ? "0-0" : string.Format("{0}-{1}", GetRecordValueString(UnitEnum.PlayerRecord.P_Save, record), GetRecordValueString(UnitEnum.PlayerRecord.P_Hold, record));
                #endregion
            }
            // Only values outside both key sets reach the dash here.
            return "-";
        }
        /// <summary>
        /// Text for RealRecord. It supports the same reduced key set as its value reader, plus the
        /// two combined keys.
        /// </summary>
        public static string GetRecordValueString(UnitEnum.PlayerRecord recType, RealRecord record)
        {
            switch (recType)
            {
                // RealRecord values are cast to int before GetNumberString, which truncates any
                // fraction, so 14.8 becomes 14.
                case UnitEnum.PlayerRecord.B_Homerun:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.HOMERUN));
                case UnitEnum.PlayerRecord.B_RBI:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.RBI));
                case UnitEnum.PlayerRecord.B_SB:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.SB));
                case UnitEnum.PlayerRecord.B_AB:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.AB));
                case UnitEnum.PlayerRecord.B_HIT:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.HIT));
                case UnitEnum.PlayerRecord.B_Runs:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.Runs));
                case UnitEnum.PlayerRecord.B_Balls:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.Balls));

                case UnitEnum.PlayerRecord.P_Hold:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.HOLD));
                case UnitEnum.PlayerRecord.P_BSD:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.BSD));

                // Rates format the looked-up value directly. AVG, OBP, SLG and OBA get three
                // decimals, and WHIP and ERA get two.
                case UnitEnum.PlayerRecord.B_AVG:
                    return record == null ? "0.000" : record.GetRecord(PlayerBaseRecord.AVG).ToString("0.000");
                case UnitEnum.PlayerRecord.B_OBP:
                    return record == null ? "0.000" : record.GetRecord(PlayerBaseRecord.OBP).ToString("0.000");
                case UnitEnum.PlayerRecord.B_SLG:
                    return record == null ? "0.000" : record.GetRecord(PlayerBaseRecord.SLG).ToString("0.000");

                case UnitEnum.PlayerRecord.P_OBA:
                    return record == null ? "0.000" : record.GetRecord(PlayerBaseRecord.OBA).ToString("0.000");
                case UnitEnum.PlayerRecord.P_WHIP:
                    return record == null ? "0.00" : record.GetRecord(PlayerBaseRecord.WHIP).ToString("0.00");
                case UnitEnum.PlayerRecord.P_ERA:
                    return record == null ? "0.00" : record.GetRecord(PlayerBaseRecord.ERA).ToString("0.00");
                // Innings come from the record's InningString, matching the property-based Inning
                // value in the reader above.
                case UnitEnum.PlayerRecord.P_Inning:
                    return record == null ? "0" : record.InningString;

                // The recursion stays in this overload because the record is a RealRecord, and the
                // P_Win, P_Lose, P_Save and P_Hold cases below supply the two parts. Case order
                // does not matter for that.
                case UnitEnum.PlayerRecord.P_WIN_LOSE:
                    return record == null ? "0-0" : string.Format("{0}-{1}", GetRecordValueString(UnitEnum.PlayerRecord.P_Win, record), GetRecordValueString(UnitEnum.PlayerRecord.P_Lose, record));
                case UnitEnum.PlayerRecord.P_SAVE_HOLD:
                    return record == null ? "0-0" : string.Format("{0}-{1}", GetRecordValueString(UnitEnum.PlayerRecord.P_Save, record), GetRecordValueString(UnitEnum.PlayerRecord.P_Hold, record));

                // Win, loss and save counts read the WIN, LOSE and SAVE members and are truncated
                // to int.
                case UnitEnum.PlayerRecord.P_Win:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.WIN));
                case UnitEnum.PlayerRecord.P_Lose:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.LOSE));
                case UnitEnum.PlayerRecord.P_Save:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.SAVE));
                case UnitEnum.PlayerRecord.P_PStrikeOut:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.SO));

                // P_Game and P_Balls are also truncated to int before GetNumberString.
                case UnitEnum.PlayerRecord.P_Game:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.GAME));
                case UnitEnum.PlayerRecord.P_Balls:
                    return record == null ? "0" : Manage.Utility.GetNumberString((int)record.GetRecord(PlayerBaseRecord.P_Balls));
            }

            // Keys such as B_Game, B_OPS, P_Kp9 or P_WinRate have no case for RealRecord and show
            // a dash.
            return "-";
        }
        #endregion
    }
}
