using System.Collections.Generic;

//-- Desc : a client-side store kept in PlayerPrefs (one per EClientDB); keys are made by the genkey handler from a unique key and a field name
public interface IClientDB
{
	event GenerateKeyHandler genkey;

	void Load(int flag);
	void Save(int flag);
	void Clear(int flag);

	void Apply(DBBase value, int flag = -1);			//!< replaces the stored data with value
	void Apply(List<DBBase> lst, int flag = -1);
	void OverLay(DBBase data, int flag = -1);			//!< lays data over what is stored
}
