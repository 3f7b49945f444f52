using System.Collections.Generic;

//-- Desc : the client-side stores (IClientDB, one per EClientDB) kept in PlayerPrefs; Load reads every store at the start
//          of the login and Save writes them when the app is left. A store's keys are "<store>.<field>" (the genkey handler every store is given)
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

	//-- writes every store to PlayerPrefs (the app is left)
	public void Save()
	{
		foreach (IClientDB db in dbs.Values)
			db.Save(-1);
	}

	private static string GenerateKey(string uniqueKey, string key)
	{
		return string.Format("{0}.{1}", uniqueKey, key);
	}
}
