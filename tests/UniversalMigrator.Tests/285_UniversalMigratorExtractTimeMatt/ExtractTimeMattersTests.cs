using System.Collections.Immutable;
using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.TimeMatters.Legacy;
using Module = UniversalMigrator.Extract.TimeMatters;

namespace UniversalMigrator.Tests.Extract.TimeMatters;

/// <summary>
/// The Time Matters extractor's documents: the document rows come from a SQLite database through
/// the document record's own query and reader (its tables qualified by the schema that a stand-in
/// detector gives, as SQLite names its main database). The preference, code, staff and user
/// queries sit in tables that are not in this repository, so their rows are handed to the legacy
/// database in place of those queries.
/// </summary>
public sealed class ExtractTimeMattersTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"timematters-{Guid.NewGuid():N}.sqlite");

	public ExtractTimeMattersTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Dates count days from 28 December 1800 (81513 is 1 March 2024) and times hundredths of a
		// second plus one (3600001 is 10:00).
		Command.CommandText = """
			CREATE TABLE "%BASE_USERS" (ID, LOGIN);
			INSERT INTO "%BASE_USERS" VALUES ('U1', 'alice');
			CREATE TABLE "%DOCUMENTS" (sysid, con_id, mat_id, CONTENT, ccode, "desc", date, time, created_by, c_date, c_time, m_date, m_time, CREATED_BY_ID);
			INSERT INTO "%DOCUMENTS" VALUES
				('D1', 'C1', 'M1', '&\Leases\lease.pdf', 'lease,misc', 'Lease', 81513, 3600001, 'alice', 81513, 3600001, 81514, 3600001, 'U1'),
				('D2', 'C2', NULL, 'C:\Files\letter.docx', NULL, 'Letter', 81514, 3600001, 'alice', 81514, 3600001, 81514, 3600001, 'U1'),
				('D3', 'C3', NULL, 'C:\Files\orphan.txt', NULL, 'Orphan', 81514, 3600001, 'bob', 81514, 3600001, 81514, 3600001, 'U9');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// SQLite's name for the database's own tables, in place of the server schema that the
	/// popular detector looks up on SQL Server.
	/// </summary>
	private sealed class MainSchemaDetector : LegacyDatabasePopularSchemaDetector
	{
		protected override Task<string?> GetValueAsync() => Task.FromResult<string?>("main");
	}

	/// <summary>
	/// The legacy database with the preference, code, staff and user rows in place of their
	/// hidden queries: the document root preference of the system user and one document code.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<Legacy.Preference> Preferences(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new Legacy.Preference[]
			{
				new() { Id = 3322, Item = 0, User = "*SYSTEM", Value = @"D:\TM\Docs" },
				new() { Id = 3322, Item = 0, User = "someone", Value = @"X:\Wrong" },
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.Code> Codes(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new Legacy.Code[]
			{
				new() { Id = "MISC", Type = "D", Subject = "Miscellaneous", Description = "" },
				new() { Id = "LEASE", Type = "M", Subject = "Lease matters", Description = "" },
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.Staff> Staff(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> AsyncEnumerable.Empty<Legacy.Staff>();

		private static IAsyncEnumerable<Legacy.User> Users(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> AsyncEnumerable.Empty<Legacy.User>();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Preferences }, { Codes }, { Staff }, { Users } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options(bool Versions) => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileVersion_Latest = new() { Include = Versions },
	};

	private Task<List<object>> ExtractAsync(bool Versions) => EngineRun.RunAsync(Options(Versions), new Module.Localizer(), Store, new RunLog(),
		x =>
		{
			x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope();
			x.RegisterType<MainSchemaDetector>().As<LegacyDatabasePopularSchemaDetector>().InstancePerLifetimeScope();
		},
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
		IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>()));

	[Fact]
	public async Task Extract_DocumentFilesUnderTheirMatterOrContactWithTheirLatestVersion()
	{
		await ExtractAsync(Versions: true);

		using var Context = Store.Connect();
		// Documents whose creator is no user are left out by the document query.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal(["D1", "D2"], Files.Select(x => x.Id));

		// A document filed under a matter goes under the matter, otherwise under its contact; its
		// category is the first of its codes that is a document code.
		Assert.Equal(("lease", "pdf", "M1", MigrationDbContextTables.MatterPacket, "MISC"),
			(Files[0].Final.File.Name, Files[0].Final.File.Extension, Files[0].Final.Parent.Id, Files[0].Final.Parent.Type, Files[0].Final.DocumentCategory.Id));
		Assert.Equal(("letter", "docx", "C2", MigrationDbContextTables.ContactPacket, ""),
			(Files[1].Final.File.Name, Files[1].Final.File.Extension, Files[1].Final.Parent.Id, Files[1].Final.Parent.Type, Files[1].Final.DocumentCategory.Id));
		// The source's subject, which the file has no member for, stands in its properties.
		Assert.Equal("Lease", Files[0].Final.GetProperty<string>("Subject"));

		// The one version of each file shares its id and its file name; only the latest version is
		// migrated, so it is the first and the current one.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("D1", "D1", "lease", "pdf", 1L, true), ("D2", "D2", "letter", "docx", 1L, true)],
			Versions.Select(x => (x.Id, x.Final.DocumentFile.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.DisplayOrder ?? 0, x.Final.IsActiveVersion == true)));
	}

	/// <summary>
	/// The latest version follows its own switch.
	/// </summary>
	[Fact]
	public async Task DocumentFileVersions_FollowTheirSwitch()
	{
		await ExtractAsync(Versions: false);

		using var Context = Store.Connect();
		Assert.Equal(2, await Context.DbSet<DocumentFilePacket>().CountAsync());
		Assert.Empty(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
	}
}
