using System.Collections.Generic;

//-- Desc : the client-side stores (IClientDB, one per EClientDB) kept in PlayerPrefs; Load reads every store at the start
//          of the login. A store's keys are "<store>.<field>" (the genkey handler every store is given)
public class ClientDBManager : Singleton<ClientDBManager>
{
	private Dictionary<EClientDB, IClientDB> dbs = new Dictionary<EClientDB, IClientDB>();

	public ClientDBManager()
	{
		dbs.Add(EClientDB.TestDB, new TestDB(EClientDB.TestDB.ToString(), GenerateKey));
	}

	//-- reads every store from PlayerPrefs
	public void Load()
	{
		foreach (IClientDB db in dbs.Values)
			db.Load(-1);
	}

	private static string GenerateKey(string uniqueKey, string key)
	{
		return string.Format("{0}.{1}", uniqueKey, key);
	}
}
