//-- Desc : what the login reply (A_ACCOUNT_LOGIN) tells the login scene
namespace Net
{
	public class LoginResult
	{
		public bool isNewAccount;			//!< no account yet: the scene asks to create one
		public bool isRecommandUpdate;		//!< a newer client is recommended
	}
}
