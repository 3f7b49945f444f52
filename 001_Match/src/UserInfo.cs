//-- Desc : the signed-in user's own state, one for the whole game (Singleton<UserInfo>.Inst); filled by the login's replies
//          (declared in the global namespace: it must win over Challenge.UserInfo that `using Challenge;` brings in)
public class UserInfo
{
	public User.EmblemManager emblemMgr		{ get; private set; }

	public UserInfo()
	{
		emblemMgr = new User.EmblemManager();
	}
}
