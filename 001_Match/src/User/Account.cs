//-- Desc : a user's account as other screens show it: id, name and account experience
namespace User
{
	public class Account
	{
		public int		accountID;
		public string	accountName;
		public long		accountExp;

		public int		accountLevel { get { return UserLevelTBL.GetLevel(accountExp); } }	//!< 계정 경험치의 레벨
	}
}
