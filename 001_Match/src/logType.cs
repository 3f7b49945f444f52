/*
 * Log categories: none at 0, in-game kinds 1 to 6, total 7.
 */
using UnityEngine;

public enum logType
{
    none = 0,
    IG_batter = 1,
    IG_runner,
    IG_defense,
    IG_judge,
    IG_coach,
    IG_ui,
    total,
}
