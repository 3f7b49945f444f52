//-- Desc : a game table that TableManager loads and releases; ToString tells its name and row count
public interface ITable
{
	bool Initialize();
	void Destroy();
}
