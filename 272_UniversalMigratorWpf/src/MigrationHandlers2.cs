/*
 * Static checks run before migration. Each returns a bool task and reports progress through an
 * optional logger, and failures inside the checks are logged and turned into a false result.
 * Project handling combines a database connection test with an ensure-created call on the
 * migration connection. Database tests open a connection through a parser resolved from the
 * connection type, derive a name from provider-specific properties, and reject blank or system
 * names. Path checks only test whether a directory or file exists.
 */
using System.Data.Common;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Wpf;

/// <summary>
/// Provide handlers for migration of data.
/// </summary>
public static class MigrationHandlers2
{
	#region Methods

	public static Task<bool> VerifyCreateProjectAsync(ILogger? Logger, MigrationDataModel DM) => VerifyCreateProjectAsync(Logger, DM.Project_ConnectionType, DM.Project_ConnectionString);
	/// <summary>
	/// Both steps always run, so ensure-created is called even when verification passes. ret starts
	/// true, ANDs in the verify result and then ORs in the create result, so the outcome is true if
	/// either step succeeds. Example: verify false and create true gives false, then true.
	/// </summary>
	public static async Task<bool> VerifyCreateProjectAsync(ILogger? Logger, DatabaseConnectionType Project_ConnectionType, string Project_ConnectionString)
	{
		var ret = true;

		ret &= await VerifyProjectAsync(Logger, Project_ConnectionType, Project_ConnectionString).DefaultAwait();
		ret |= await CreateProjectAsync(Logger, Project_ConnectionType, Project_ConnectionString).DefaultAwait();

		return ret;
	}
	public static Task<bool> VerifyTargetPathAsync(ILogger? Logger, MigrationDataModel DM) => VerifyPathAsync(Logger, DM.Target_Path);
	/// <summary>
	/// True only when the directory exists. An exception from the check is logged and yields false.
	/// </summary>
	public static async Task<bool> VerifyPathAsync(ILogger? Logger, string Path)
	{
		var ret = false;

		try
		{
			if (Directory.Exists(Path))
				ret = true;
		}
		catch (Exception e) { Logger?.Error(e); }

		return ret;
	}
	public static Task<bool> VerifyProjectAsync(ILogger? Logger, MigrationDataModel DM) => VerifyProjectAsync(Logger, DM.Project_ConnectionType, DM.Project_ConnectionString);
	public static Task<bool> VerifyProjectAsync(ILogger? Logger, DatabaseConnectionType Project_ConnectionType, string Project_ConnectionString) =>
		VerifyDatabaseAsync(Logger, Project_ConnectionType, Project_ConnectionString);
	public static Task<bool> CreateProjectAsync(ILogger? Logger, MigrationDataModel DM) => CreateProjectAsync(Logger, DM.Project_ConnectionType, DM.Project_ConnectionString);
	public static async Task<bool> CreateProjectAsync(ILogger? Logger, DatabaseConnectionType Project_ConnectionType, string Project_ConnectionString)
	{
		var ret = false;

		// An Unknown type is rejected with a warning before any connection is attempted, and the
		// method returns false.
		if (Project_ConnectionType == DatabaseConnectionType.Unknown)
		{
			Logger?.Warning("Please choose a database connection type.");
		}
		else
		{
			try
			{
				Logger?.Information("Creating Database...");
				// Success is reported only after the ensure-created call finishes. Any exception
				// leaves ret false and is logged.
				await MigrationDbConnection.Connect(Project_ConnectionString!, Project_ConnectionType).EnsureCreatedAsync().DefaultAwait();
				ret = true;
				Logger!.Success();
			}
			catch (Exception e) { Logger?.Error(e); }
		}

		return ret;
	}

	/// <summary>
	/// Picks a database name for the connection. It starts with Database then DataSource, and
	/// replaces that list with a provider-specific order for SQL Server, SQLite and Oracle. For
	/// ODBC it appends the DSN parsed from the connection string. Blank entries are dropped before
	/// Coalesce. Example: SQLite with DataSource app.db and Database main yields the list app.db,
	/// main.
	/// </summary>
	static string GetDatabase(DbConnection Connection)
	{
		var db = new List<string>();
		db.Add(Connection.Database);
		db.Add(Connection.DataSource);

		if (Connection is Microsoft.Data.SqlClient.SqlConnection sc)
		{
			ReadOnlySpan<string> sline =
			[
				sc.Database,
					sc.DataSource,
			];

			db = [..sline];
		}
		if (Connection is Microsoft.Data.Sqlite.SqliteConnection sq)
		{
			ReadOnlySpan<string> sline =
			[
				sq.DataSource,
					sq.Database,
			];

			db = [..sline];
		}
		if (Connection is Oracle.ManagedDataAccess.Client.OracleConnection os)
		{
			ReadOnlySpan<string> sline =
			[
				os.Database,
					os.DataSource,
					os.DatabaseName,
			];

			db = [..sline];
		}
		if (Connection is System.Data.Odbc.OdbcConnection od)
		{
			var cb = new System.Data.Odbc.OdbcConnectionStringBuilder(od.ConnectionString);
			db.Add(cb.Dsn);
		}

		return db.WhereIsNotBlank().Coalesce();
	}
	public static async Task<bool> VerifyDatabaseAsync(ILogger? Logger, DatabaseConnectionType ConnectionType, string ConnectionString)
	{
		var ret = false;

		if (ConnectionType == DatabaseConnectionType.Unknown)
		{
			Logger?.Warning("Please choose a database connection type.");
		}
		else
		{
			try
			{
				Logger?.Information("Testing Database...");

				var connectionParser = LegacyParser.Resolve(ConnectionType);
				if (connectionParser == System.Data.QueryParsers.Sqlite)
				{
					var builder = new Microsoft.Data.Sqlite.SqliteConnectionStringBuilder(ConnectionString);
					// SQLite is opened read-only and the file must already exist, so the test
					// neither creates nor changes a database file.
					builder.Mode = Microsoft.Data.Sqlite.SqliteOpenMode.ReadOnly;
					if (!File.Exists(builder.DataSource))
						throw new InvalidOperationException($"The following file does not exist: {builder.DataSource}");

					ConnectionString = builder.ConnectionString;
				}

				// The connection is disposed when execution leaves the try block.
				using var db = await connectionParser.ConnectAsync(ConnectionString!).DefaultAwait();

				var d = GetDatabase(db);
				// Fails when no name was found, or when the name is a key in the system-database
				// table for SQL Server or SQLite.
				if (d.IsBlank() || (db is Microsoft.Data.SqlClient.SqlConnection && Microsoft.Data.SqlClient.SystemDatabases.All.ContainsKey(d)) || (db is Microsoft.Data.Sqlite.SqliteConnection && Microsoft.Data.Sqlite.SystemDatabases.All.ContainsKey(d)))
				{
					Logger?.Error("An invalid database name was provided.");
				}
				else
				{
					Logger?.Success();
					ret = true;
				}
			}
			catch (Exception e) { Logger?.Error(e.Message); }
		}

		return ret;
	}
	public static async Task<bool> VerifyFolderPathAsync(ILogger? Logger, string Path)
	{
		var ret = false;

		try
		{
			Logger?.Information("Testing Folder Path [{Path}]...", Path);

			if (Directory.Exists(Path))
			{
				Logger?.Success();
				ret = true;
			}
		}
		catch (Exception e) { Logger?.Error(e); }

		// Reached both when the folder is missing and after a caught exception, so either case
		// logs the invalid-folder error.
		if (!ret)
			Logger?.Error("An invalid folder was provided.");

		return ret;
	}
	public static async Task<bool> VerifyFilePathAsync(ILogger? Logger, string Path)
	{
		var ret = false;

		try
		{
			Logger?.Information("Testing File Path...");

			if (File.Exists(Path))
			{
				Logger?.Success();
				ret = true;
			}
		}
		catch (Exception e) { Logger?.Error(e); }

		// Same pattern as the folder check: a missing file or a caught exception both log this
		// error.
		if (!ret)
			Logger?.Error("An invalid file was provided.");

		return ret;
	}
	#endregion Methods

}
