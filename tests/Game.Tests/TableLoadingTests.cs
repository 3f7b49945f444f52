/*
 * Checks the game's static tables: that AppTables loads once from the shipped data and answers
 * lookups, that TableReader reads an optional version header and stops at a blank line, and that
 * string lookups fall back from StringTBL to AppString. The tables are process-wide statics, so
 * each test resets Host and destroys the tables before it loads them.
 */
using System.IO;
using UnityEngine.StandIn;
using Xunit;

public class TableLoadingTests
{
	[Fact]
	public void AllTablesLoadFromTheShippedDataAndAnswerLookups()
	{
		// The reset comes first, so the first Initialize has to load whatever earlier tests left
		// behind. Its true, then the second call's false, show that the load happens once.
		Host.Reset();
		AppTables.Destroy();
		Assert.True(AppTables.Initialize());
		Assert.True(AppTables.isValid);
		Assert.False(AppTables.Initialize());             // already loaded

		Assert.Equal("Stadium_S01", StadiumTBL.GetData(200001).resource);
		Assert.Equal(980301, ItemTBL.GetData(40000001).nameStringTID);
		Assert.Contains(QuickMatchTeamTBL.GetDataList(), t => t.teamTID == 201802 && t.teamGroupTID == 2);

		AppTables.Destroy();                              // F2 reloads the tables this way
		Assert.False(AppTables.isValid);
		AppTables.Initialize();
		Assert.True(AppTables.isValid);
	}

	[Fact]
	public void TableReaderSkipsAVersionHeaderAndRereadsTheFirstLineWithoutOne()
	{
		// Host.resourcesPath points to this unique folder for this test only, and the finally
		// block restores the path and deletes the folder even when an assertion fails.
		string dir = Path.Combine(Path.GetTempPath(), "tables-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "WithVer.txt"), "Ver.12\n1,a\n2,b\n");
		File.WriteAllText(Path.Combine(dir, "NoVer.txt"), "1,a\n2,b\n\n3,c\n");
		string saved = Host.resourcesPath;
		Host.resourcesPath = dir;
		try
		{
			Assert.Equal((true, 12, "1 2"), Read("WithVer"));
			Assert.Equal((false, 0, "1 2"), Read("NoVer"));   // a blank line ends the table
		}
		finally { Host.resourcesPath = saved; Directory.Delete(dir, true); }
	}

	/// <summary>
	/// Without a header, ReadVersion gives false and version 0, and the reader reads the first line
	/// again as a row, so "1,a" still yields 1.
	/// </summary>
	static (bool, int, string) Read(string file)
	{
		TableReader reader = new TableReader();
		Assert.True(reader.Open(file));
		bool hasVersion = reader.ReadVersion(out int version);
		var ids = new System.Collections.Generic.List<string>();
		while (reader.ReadLine(out string[] words)) ids.Add(words[0]);
		reader.Close();
		return (hasVersion, version, string.Join(" ", ids));
	}

	[Fact]
	public void GetStringLooksInStringTBLThenInAppStringTBL()
	{
		Host.Reset();
		AppTables.Destroy();
		AppTables.Initialize();
		Assert.True(AppString.Initialize());

		Assert.Equal("STR_934010 {0}", AppString.GetString(934010));
		Assert.Null(StringTBL.GetString(999059));
		Assert.Equal("STR_999059", AppString.GetString(999059));
		// An id found in neither table gives null.
		Assert.Null(AppString.GetString(1));
		Assert.Equal("STR_999059", Manage.Utility.GetString(999059));
	}
}
