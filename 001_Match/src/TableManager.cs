/*
 * Keeps a list of tables and calls Initialize on each in registration order, logging each one's
 * result. Destroy releases every table and empties the list, so the tables must be registered
 * again before the next Initialize.
 */
using System.Collections.Generic;

//-- Desc : loads every registered table, and releases them
public class TableManager : Singleton<TableManager>
{
	private List<ITable> tables = new List<ITable>();

	public bool isValid { get; private set; }

	public void Register(ITable table)
	{
		// Registering the same instance twice keeps only one entry, so it loads only once.
		if (tables.Contains(table) == false)
			tables.Add(table);
	}

	public bool Initialize()
	{
		isValid = true;
		foreach (ITable table in tables)
		{
			if (table.Initialize() == false)
			{
				UnityEngine.Debug.LogErrorFormat("[TBL] {0} load failed!", table.GetType().Name);
				isValid = false;
				// One failed table does not stop the others from loading, but isValid stays false
				// for the whole run.
				continue;
			}
			UnityEngine.Debug.LogFormat("[TBL] {0}", table.ToString());
		}
		return isValid;
	}

	public void Destroy()
	{
		foreach (ITable table in tables)
			table.Destroy();
		tables.Clear();
		isValid = false;
	}
}
