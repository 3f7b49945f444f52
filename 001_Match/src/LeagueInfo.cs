/*
 * Holds two integer values given at construction, readable anywhere but writable only inside the
 * class; Clear sets both to zero.
 */
using UnityEngine;
// ////////////////////////////////////////////////////////////////////////////////
///
/// @file LeagueInfo.cs
/// @brief 리그 계약 정보
///
// ////////////////////////////////////////////////////////////////////////////////

public class LeagueInfo
{
    public LeagueInfo(int remainContract, int isBreak)
    {
        reaminContract = remainContract;
        this.isBreak = isBreak;
    }

	public int reaminContract { get; private set; }
    public int isBreak { get; private set; }

    public void Clear()
    {
        reaminContract = 0;
        isBreak = 0;
    }
} 
