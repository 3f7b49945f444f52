//-- Desc : the signed-in user's own state, one for the whole game (Singleton<UserInfo>.Inst); filled by the login's replies
//          (declared in the global namespace: it must win over Challenge.UserInfo that `using Challenge;` brings in)
public class UserInfo
{
	public static UserInfo Inst					{ get { return Singleton<UserInfo>.Inst; } }

	public User.Account account					{ get; private set; }
	public User.EmblemManager emblemMgr			{ get; private set; }
	public User.SkinManager skinMgr				{ get; private set; }
	public User.MasteryManager masteryMgr		{ get; private set; }

	public int accountID						{ get { return account.accountID; } }
	public string accountName					{ get { return account.accountName; } }
	public int emblemTID						{ get { return emblemMgr.GetCurrentTID(); } }
	public int accountSkinTID					{ get { return skinMgr.GetCurrentTID(); } }

	//-- the account was created in this session (the create reply came)
	public bool isCreate						{ get; set; }

	//-- how many times the account name was changed
	public int nameChangeCount					{ get; private set; }

	private long[] money = new long[(int)MoneyType.Max];

	public UserInfo()
	{
		account		= new User.Account();
		emblemMgr	= new User.EmblemManager();
		skinMgr		= new User.SkinManager();
		masteryMgr	= new User.MasteryManager();
	}

	public void SetNameChangeCount(int count)
	{
		nameChangeCount = count;
	}

	public long GetMoney(MoneyType type)
	{
		return IsMoney(type) ? money[(int)type] : 0;
	}

	//-- the amount the server reports, shown at once on the top bar
	public void SetMoney(MoneyType type, long value)
	{
		SetMoneyWithoutSave(type, value);
		MainTopUI.Refresh();
	}

	//-- the amount only (the load: no screen shows it yet)
	public void SetMoneyWithoutSave(MoneyType type, long value)
	{
		if (IsMoney(type))
			money[(int)type] = value;
	}

	private static bool IsMoney(MoneyType type)
	{
		return 0 <= type && type < MoneyType.Max;
	}
}
