// Stand-in for Mono.Data.Sqlite: SqliteConnection handing on to Microsoft.Data.Sqlite, with Mono's connection strings translated.
using Microsoft.Data.Sqlite;

namespace Mono.Data.Sqlite
{
	public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
	{
		public SqliteConnection(string connectionString) : base(Translate(connectionString)) { }

		// "URI=file:path" and "Data Source=path" (Mono-only keys such as "Version=3" dropped) become Microsoft's "Data Source=path".
		static string Translate(string mono)
		{
			SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
			foreach (string part in (mono ?? "").Split(';', ','))
			{
				int eq = part.IndexOf('=');
				if (eq < 0) continue;
				string key = part.Substring(0, eq).Trim().ToLowerInvariant();
				string value = part.Substring(eq + 1).Trim();
				if (key == "uri")
				{
					if (value.StartsWith("file://")) value = value.Substring(7);
					else if (value.StartsWith("file:")) value = value.Substring(5);
					builder.DataSource = value;
				}
				else if (key == "data source" || key == "datasource") builder.DataSource = value;
			}
			return builder.ToString();
		}
	}
}
