using Framework;
using Microsoft.Data.Sqlite;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Utilities.DataValidation.Agents;

// The console entry (program.cs, built in Program/) calls these two, but no piece of this part holds
// them; they are written from that call: one database audited, the command-line arguments handed
// through.

/// <summary>
/// The database a console audit reads.
/// </summary>
public enum SourceDatabase
{
	/// <summary>
	/// The project database, whose packets hold what a migration extracted.
	/// </summary>
	Metadata,
}

internal sealed partial class AuditAgent
{
	/// <summary>
	/// Runs the data validation engine, licence check included, on the SQLite project database whose
	/// file the first argument names, and writes every check of its report with its segments. A null
	/// logger writes to the console; Create lets the engine create a missing project database.
	/// </summary>
	public static async Task Execute(SourceDatabase Source, ILogger? Logger, bool Create, string[] Arguments)
	{
		if (Arguments.Length == 0)
		{
			Console.Error.WriteLine("Give the SQLite project database file to audit.");
			return;
		}

		var Options = new MigrationEngineOptions
		{
			Project_Database = Source switch
			{
				SourceDatabase.Metadata => new ProjectDatabaseConnection
				{
					ConnectionString = new SqliteConnectionStringBuilder { DataSource = Path.GetFullPath(Arguments[0]) }.ConnectionString,
					ConnectionType = DatabaseConnectionType.Sqlite,
				},
				_ => throw new ArgumentOutOfRangeException(nameof(Source)),
			},
			Project_Create = new() { Include = Create },
		};

		using var Owned = Logger is null ? ILoggers.Console() : null;
		var Log = Logger ?? Owned!;
		await foreach (var Item in Options.InvokeAsync(Log, CancellationToken.None).DefaultAwait())
		{
			if (Item is not DataValidationReport Report)
				continue;

			foreach (var Check in Report.Checks)
			{
				Console.WriteLine($"{Check.Table}: {Check.Title} ({Check.Total})");
				foreach (var Segment in Check.Segments)
					Console.WriteLine($"\t{Segment.Name}: {Segment.Count}");
			}
		}
	}
}
