/*
 * Keeps the active game mode, sub-mode and the Match.DataManager that goes with them in static
 * properties that any code can read. Callers either pass the manager directly, or pass only the
 * modes and let the second OnMatchMode look it up from the singleton manager that owns that mode.
 * GMoneyData tracks one currency's current amount and a snapshot of an earlier amount. GameMoney
 * keeps one GMoneyData per MoneyType, and for an out-of-range type it logs an error and returns 0,
 * false or does nothing.
 */
using UnityEngine;

public static class GameData
{
    public static Match.GameMode       matchMode { get; private set; }
    public static Match.GameSubMode     matchSubMode { get; private set; }
    public static Match.DataManager     matchDataMgr { get; private set; }

    /// <summary>
    /// Sets all three values as given, with no lookup and no log; dataMgr may be null.
    /// </summary>
    public static void OnMatchMode(Match.DataManager dataMgr, Match.GameMode gMode, Match.GameSubMode sMode = Match.GameSubMode.None)
    {
        matchMode = gMode;
        matchSubMode = sMode;
        matchDataMgr = dataMgr;
    }

    /// <summary>
    /// Logs the change from the old mode, then picks the data manager for the new one. A mode or
    /// sub-mode with no case here leaves matchDataMgr at its previous value, while Editor sets it
    /// to null.
    /// </summary>
    public static void OnMatchMode(Match.GameMode gMode, Match.GameSubMode sMode = Match.GameSubMode.None)
    {
        Debug.LogFormat("[GAME MODE] Match.GameMode change! ({0} > {1}-{2})", matchMode, gMode, sMode);

        matchMode = gMode;
        matchSubMode = sMode;

        switch (matchMode)
        {
            case Match.GameMode.QuickMatch:
                matchDataMgr = Singleton<QuickMatchManager>.Inst.matchDataMgr;
            break;

            case Match.GameMode.MyClub:
                switch (sMode)
                {
                    case Match.GameSubMode.MyClub_Versus:
                        matchDataMgr = Singleton<MyClubManager>.Inst.versus.matchDataMgr;
                    break;

                    case Match.GameSubMode.MyClub_Season:
                        matchDataMgr = Singleton<MyClubManager>.Inst.season.scheduleMgr.matchDataMgr;
                    break;
                }
            break;

            case Match.GameMode.League:
                matchDataMgr = Singleton<LeagueManager>.Inst.scheduleMgr.matchDataMgr;
            break;

            case Match.GameMode.EventMatch:
                switch (sMode)
                {
                    case Match.GameSubMode.EventMatch_Custom:
                        matchDataMgr = Singleton<ChampionshipManager>.Inst.customMode.matchMgr;
                    break;
                }
            break;

            case Match.GameMode.Challenge:
                switch (sMode)
                {
                    case Match.GameSubMode.Challenge_Daily_HomerunRace:
                    case Match.GameSubMode.Challenge_Daily_ExInning:
                    case Match.GameSubMode.Challenge_Weekly_ExInning:
                        matchDataMgr = Singleton<ChallengeManager>.Inst.matchDataMgr;
                    break;
                }
            break;

            case Match.GameMode.Editor:
                matchDataMgr = null;
            break;
        }

        // Only logs: the null stays in place and the method returns normally. Editor mode always
        // reaches this log.
        if (matchDataMgr == null)
        {
            Debug.LogErrorFormat("[GAME MODE] Match.DataManager({0}) is null pointer.", matchMode);
        }
    }
}

/// <summary>
/// current lives in a Lorrotix.GgSvLong and is always read and written through its get and set,
/// while previous is a plain long.
/// </summary>
public class GMoneyData
{
    public      long previous { get; private set; }
    public      long current { get { return _money.get(); } private set { _money.set(value); } }

	Lorrotix.GgSvLong _money = new Lorrotix.GgSvLong(true);

    public GMoneyData()
    {}

    public void Reset()
    {
        previous = 0;
        current = 0;
    }

    public void SetValue(long value)
    {
        current = value;
    }

    public void AddValue(long value)
    {
        // Reads through the getter, then writes the sum back through the setter.
        current += value;
    }

    public void SetPreviousValue()
    {
        previous = current;
    }

    /// <summary>
    /// Change since the last SetPreviousValue: for example, previous 1000 and current 1500 give
    /// 500, and dropping current to 700 gives -300.
    /// </summary>
    public long GetChangedValue()
    {
        long changedValue = current - previous;
        return changedValue;
    }
}

/// <summary>
/// One GMoneyData per MoneyType value from 0 up to Max, all created in the constructor.
/// </summary>
public class GameMoney
{
    // 연결된 값이 없다면 0으로 세팅!
    GMoneyData[] moneys;

    public GameMoney()
    {
        this.moneys = new GMoneyData[(int)MoneyType.Max];
        for (int i = 0; i < this.moneys.Length; ++i)
        {
            this.moneys[i] = new GMoneyData();
        }
    }

    /// <summary>
    /// Zeroes every current amount; unlike GMoneyData.Reset, the previous snapshots are kept.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < this.moneys.Length; ++i)
        {
            this.moneys[i].SetValue(0);
        }
    }

    /// <summary>
    /// For an out-of-range type this logs an error, calls Debug.Break (which pauses play in the
    /// editor) and returns null. The wrappers below turn that null into 0, false or no action.
    /// </summary>
    public GMoneyData GetMoney(MoneyType type)
    {
        if (0 <= (int)type && (int)type < (int)MoneyType.Max)
        {
            return this.moneys[(int)type];
        }
        else
        {
            Debug.LogErrorFormat(" >> Money Type erorr : {0}", type.ToString());
            Debug.Break();
        }

        return null;
    }

    public long GetValue(MoneyType type)
    {
        var money = GetMoney(type);
        if (money == null)
            return 0;
        return money.current;
    }

    public void SetValue(MoneyType type, long value)
    {
        var money = GetMoney(type);
        if (money == null)
            return;
        money.SetValue(value);
    }

    public void AddValue(MoneyType type, long value)
    {
        var money = GetMoney(type);
        if (money == null)
            return;
        money.AddValue(value);
    }
    
    /// <summary>
    /// Copies the current amount into previous, so GetChangedValue reports the change from this
    /// point on; returns false only for an invalid type.
    /// </summary>
    public bool InitPrevExchange(MoneyType type)
    {
        var money = GetMoney(type);
        if (money == null)
            return false;
        money.SetPreviousValue();

        return true;
    }

    public long GetPreviousValue(MoneyType type)
    {
        var money = GetMoney(type);
        if (money == null)
            return 0;
        return money.previous;
    }

    public long GetChangedValue(MoneyType type)
    {
        var money = GetMoney(type);
        if (money == null)
            return 0;
        return money.GetChangedValue();
    }
}
