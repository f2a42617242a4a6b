using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.DocumentLocator;

namespace UniversalMigrator.Tests.Extract.DocumentLocator;

/// <summary>
/// The DocumentLocator extractor over a SQLite database holding the folder, object and version tables
/// that its queries name. The query for a version's content and its column names sit in the part's
/// hidden string table, whose text the test does not read, and the database calls that query
/// directly (no list of readers to hand rows to), so the test cannot serve it: it goes through the
/// folder tree and the versions up to that query, where a real run here stops.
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
		// The root holds the folders O'Brien and Smith (type 1). O'Brien holds a file without
		// versions; Smith holds two files (type 0), one with two versions. The quote in O'Brien
		// must be doubled in the query of its children.
		Command.CommandText = """
			CREATE TABLE f_folder_object (object_id, f_parent_object_id, f_object_type_id);
			CREATE TABLE f_repository_object (object_id, f_object_id);
			CREATE TABLE f_file_content (object_id, file_referenced);
			CREATE TABLE dm_sysobject_s (r_object_id, i_chronicle_id, r_version_label_1, r_version_label_2, r_creation_date, r_modify_date, dm_dateout);
			INSERT INTO f_folder_object VALUES (1, $Root, 1), (2, $Root, 1), (3, 'O''Brien', 0), (4, 'Smith', 0), (5, 'Smith', 0);
			INSERT INTO f_repository_object VALUES (1, 'O''Brien'), (2, 'Smith'), (3, 'Will'), (4, 'Lease'), (5, 'Deed');
			INSERT INTO f_file_content VALUES (3, 'docx'), (4, 'pdf'), (5, 'tif');
			INSERT INTO dm_sysobject_s VALUES (50, 'Lease', 1, 0, '2024-01-02', '2024-01-03', '2024-01-04'), (51, 'Lease', 1, 1, '2024-02-02', '2024-02-03', '2024-02-04'),
				(52, 'Deed', 1, 0, '2024-03-02', '2024-03-03', '2024-03-04');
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

	[Fact]
	public async Task Extract_WalksTheTreeAndTheVersions_UpToTheContentQuery()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_DocumentFile_CachePath = Cache + Path.DirectorySeparatorChar,
		});
		var Log = new RunLog();

		// The folder and version queries run; the first query that finds no table is the content
		// query of the first version, whose table is none of the four above.
		await EngineRun.RunAsync(Options, Store, Log, x => x is SqliteException Error && Error.Message.Contains("no such table"));

		var Error = Assert.IsType<SqliteException>(Assert.Single(Log.Entries, x => x.Error is not null).Error);
		Assert.DoesNotContain(["f_folder_object", "f_repository_object", "f_file_content", "dm_sysobject_s"], Error.Message.Contains);
		using var Context = Store.Connect();
		Assert.Empty(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Empty(Directory.EnumerateFileSystemEntries(Cache));
	}
}
