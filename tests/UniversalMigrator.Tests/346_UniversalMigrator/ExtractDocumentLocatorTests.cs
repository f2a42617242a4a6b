using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.DocumentLocator;

namespace UniversalMigrator.Tests.Extract.DocumentLocator;

/// <summary>
/// The DocumentLocator extractor over a SQLite database holding the folder, object and version tables
/// that its queries name. The query for a version's content and its column names sit in the part's
/// hidden string table, whose text the test does not read, so the test cannot make that table: it goes
/// through the folder tree and the versions up to that query.
/// </summary>
public sealed class ExtractDocumentLocatorTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"documentlocator-{Guid.NewGuid():N}.sqlite");
	private readonly string Cache = Directory.CreateTempSubdirectory("documentlocator-").FullName;

	public ExtractDocumentLocatorTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The root holds the folder Smith (type 1), which holds a file (type 0) with one version.
		Command.CommandText = """
			CREATE TABLE f_folder_object (object_id, f_parent_object_id, f_object_type_id);
			CREATE TABLE f_repository_object (object_id, f_object_id);
			CREATE TABLE f_file_content (object_id, file_referenced);
			CREATE TABLE dm_sysobject_s (r_object_id, i_chronicle_id, r_version_label_1, r_version_label_2, r_creation_date, r_modify_date, dm_dateout);
			INSERT INTO f_folder_object VALUES (1, $Root, 1), (2, 'Smith', 0);
			INSERT INTO f_repository_object VALUES (1, 'Smith'), (2, 'Lease');
			INSERT INTO f_file_content VALUES (2, 'pdf');
			INSERT INTO dm_sysobject_s VALUES (5, 'Lease', 1, 0, '2024-01-02', '2024-01-03', '2024-01-04');
			""";
		Command.Parameters.AddWithValue("$Root", Module.Agents.DocumentFileAgent.RootFolder);
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Cache, true);
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_DocumentFile = true,
		Include_DocumentFile_CachePath = Cache + Path.DirectorySeparatorChar,
	};

	[Fact]
	public async Task Extract_WalksTheTreeAndTheVersions_UpToTheContentQuery()
	{
		var Log = new RunLog();

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>()));

		// The folder and version queries ran; the first query that finds no table is the content
		// query, whose table is none of the four above.
		var Error = Assert.IsType<SqliteException>(Assert.Single(Log.Entries, x => x.Error is not null).Error);
		Assert.Contains("no such table", Error.Message);
		Assert.DoesNotContain(["f_folder_object", "f_repository_object", "f_file_content", "dm_sysobject_s"], Error.Message.Contains);
		using var Context = Store.Connect();
		Assert.Empty(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Empty(Directory.EnumerateFileSystemEntries(Cache));
	}
}
