/*
 * Turns a play result into a localized label through string-table lookups. GetResultShortString
 * and the one-argument GetResultFromSituationType map each situation to a string ID. They differ
 * in a few IDs, and only the latter handles the two CHANGE cases; anything unmapped gives "-". The
 * two-argument overload builds on the one-argument text. It adds a formatted extra value for some
 * results and picks a separate string for home runs with extra values 1 to 4.
 */
using System.Text;

using UnityEngine;

using Match;

namespace Unit
{
    public static class Utility
    {
        /// <summary>
        /// Compact labels; CHANGE_IN and CHANGE_OUT are not listed here and come back as "-".
        /// </summary>
        public static string GetResultShortString(GameSituationType res)
        {
            switch (res)
            {
                case GameSituationType.HIT: return Manage.Utility.GetString(900114);
                case GameSituationType.HIT_2B: return Manage.Utility.GetString(900104);
                case GameSituationType.HIT_3B: return Manage.Utility.GetString(900105);
                case GameSituationType.BB: return Manage.Utility.GetString(900110);
                case GameSituationType.HBP: return Manage.Utility.GetString(900111);
                // SF, SAC, SO, GO, AO and GDP use different string IDs here than in
                // GetResultFromSituationType, so the two methods give different labels for those
                // results.
                case GameSituationType.SF: return Manage.Utility.GetString(900355);
                case GameSituationType.SAC: return Manage.Utility.GetString(900354);
                case GameSituationType.E: return Manage.Utility.GetString(900368);
                case GameSituationType.SB: return Manage.Utility.GetString(900359);
                case GameSituationType.CS: return Manage.Utility.GetString(900360);
                case GameSituationType.PKO: return Manage.Utility.GetString(900361);
                case GameSituationType.SO: return Manage.Utility.GetString(900109);
                case GameSituationType.GO: return Manage.Utility.GetString(900362);
                case GameSituationType.AO: return Manage.Utility.GetString(900385);
                case GameSituationType.GDP: return Manage.Utility.GetString(900378);
                case GameSituationType.TP: return Manage.Utility.GetString(900366);
                case GameSituationType.HR: return Manage.Utility.GetString(900106);
                case GameSituationType.OOB: return Manage.Utility.GetString(900383);
                default:    return "-";
            }
        }

        /// <summary>
        /// Full-length labels, used by the two-argument overload as its base text.
        /// </summary>
        public static string GetResultFromSituationType(GameSituationType res)
        {
            switch (res)
            {
                case GameSituationType.HIT: return Manage.Utility.GetString(900114);
                case GameSituationType.HIT_2B: return Manage.Utility.GetString(900104);
                case GameSituationType.HIT_3B: return Manage.Utility.GetString(900105);
                case GameSituationType.BB: return Manage.Utility.GetString(900110);
                case GameSituationType.HBP: return Manage.Utility.GetString(900111);
                case GameSituationType.SF: return Manage.Utility.GetString(900356);
                case GameSituationType.SAC: return Manage.Utility.GetString(900357);
                case GameSituationType.E: return Manage.Utility.GetString(900368);
                case GameSituationType.SB: return Manage.Utility.GetString(900359);
                case GameSituationType.CS: return Manage.Utility.GetString(900360);
                case GameSituationType.PKO: return Manage.Utility.GetString(900361);
                case GameSituationType.SO: return Manage.Utility.GetString(900362);
                case GameSituationType.GO: return Manage.Utility.GetString(900363);
                case GameSituationType.AO: return Manage.Utility.GetString(900364);
                case GameSituationType.GDP: return Manage.Utility.GetString(900365);
                case GameSituationType.TP: return Manage.Utility.GetString(900366);
                case GameSituationType.CHANGE_IN: return Manage.Utility.GetString(900372);
                case GameSituationType.CHANGE_OUT: return Manage.Utility.GetString(900371);
                case GameSituationType.HR: return Manage.Utility.GetString(900106);
                case GameSituationType.OOB: return Manage.Utility.GetString(900383);
                default:    return "-";
            }
        }

        /// <summary>
        /// resultString is always computed first, even for the HR cases that replace it.
        /// </summary>
        public static string GetResultFromSituationType(GameSituationType res, int extraValue)
        {
            string resultString = GetResultFromSituationType(res);
            // The extra text appears only for a positive value. For zero or less it is empty, and
            // the "{0} {1}" format below then leaves a trailing space after the label.
            string extraString = (0 < extraValue) ? Manage.Utility.GetStringFormat(900395, extraValue) : string.Empty;

            switch (res)
            {
                case GameSituationType.HIT:
                case GameSituationType.HIT_2B:
                case GameSituationType.HIT_3B:
                case GameSituationType.BB:
                case GameSituationType.HBP:
                case GameSituationType.SF:
                case GameSituationType.SAC:
                case GameSituationType.GO:
                    // For example, HIT with extraValue 2 gives the HIT label, a space, and string
                    // 900395 formatted with 2.
                    return string.Format("{0} {1}", resultString, extraString);

                case GameSituationType.E:
                case GameSituationType.SB:
                case GameSituationType.CS:
                case GameSituationType.OOB:
                case GameSituationType.PKO:
                case GameSituationType.SO:
                case GameSituationType.AO:
                case GameSituationType.GDP:
                case GameSituationType.TP:
                case GameSituationType.CHANGE_IN:
                case GameSituationType.CHANGE_OUT:
                    // These results ignore extraValue entirely.
                    return resultString;

                case GameSituationType.HR:
                    // Extra values 1 through 4 each select their own string in place of the plain
                    // HR label; any other value, including 0 or 5, falls back to it.
                    if (extraValue == 1)
                    {
                        return Manage.Utility.GetString(900379);
                    }
                    else if (extraValue == 2)
                    {
                        return Manage.Utility.GetString(900380);
                    }
                    else if (extraValue == 3)
                    {
                        return Manage.Utility.GetString(900381);
                    }
                    else if (extraValue == 4)
                    {
                        return Manage.Utility.GetString(900382);
                    }
                    else
                        return resultString;

                // Only situations the one-argument lookup also reports as "-" reach here.
                default: return "-";
            }
        }
    }

}
