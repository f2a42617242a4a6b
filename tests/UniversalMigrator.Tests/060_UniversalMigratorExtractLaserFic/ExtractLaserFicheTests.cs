using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.LaserFiche.Legacy;
using Module = UniversalMigrator.Extract.LaserFiche;

namespace UniversalMigrator.Tests.Extract.LaserFiche;

/// <summary>
/// The LaserFiche extractor over a SQLite database the test builds. The tree walk reads the nodes
/// and their field values through the node tables' queries, which sit in a text table that is not
/// in this repository: the database holds tables under those names; the field categories' query
/// names a plain table. The users', field definitions', presets' and category entries'
/// queries name the server's schema, which SQLite cannot hold, and the storage volumes' query is
/// not in this repository, so their rows are handed to the database in place of those queries.
/// </summary>
public sealed class ExtractLaserFicheTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"laserfiche-{Guid.NewGuid():N}.sqlite");

	public ExtractLaserFicheTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Two folders at the root, each holding a document (kind -2); the second document's blob
		// is on no known volume. The first document names its client and its kind of document.
		Command.CommandText = """
			CREATE TABLE Query (Id, ParentId, Kind, Attributes, Name, Extension, MimeType, Comment, Blob_StorageId, StorageVolumeId, Created_At, Created_By, Updated_At, Updated_By);
			INSERT INTO Query VALUES
				(10, NULL, 0, 0, 'Cases', '', '', 'Open cases', 0, NULL, '2024-01-02', X'01', '2024-01-03', X'01'),
				(13, NULL, 0, 0, 'Archive', '', '', '', 0, NULL, '2024-01-02', X'01', '2024-01-03', X'01'),
				(11, 10, -2, 0, 'Letter', 'pdf', 'application/pdf', 'Signed', 1234567, 1, '2024-01-02', X'0A', '2024-01-03', X'0A'),
				(12, 13, -2, 0, 'Memo', '', 'text/plain', '', 99, 7, '2024-01-02', X'0A', '2024-01-03', X'0A');
			CREATE TABLE FieldValueQuery (DocumentNodeId, CustomFieldDefinitionId, FieldValueNumber, StringValue, NumberValue, DateValue, ByteValue);
			INSERT INTO FieldValueQuery VALUES (11, 1, 0, 'C-42', 0, NULL, NULL), (11, 2, 0, 'Invoice', 0, NULL, NULL), (12, 2, 0, 'Letter', 0, NULL, NULL);
			CREATE TABLE FieldCategories (FieldCategoryID, CategoryTag, Description);
			INSERT INTO FieldCategories VALUES (1, 'Billing', 'Bills'), (2, 'Court', '');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Legacy.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		private static Legacy.CustomFieldDefinition Definition(long Id, string Name, Legacy.CustomFieldDefinitionKind Kind) => new()
		{
			Id = Id, Name = Name, Description = "", DisplayName = "", Kind = Kind, TextLength = 40,
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(new Legacy.User { Id = "01", Sid = [1] }, new Legacy.User { Id = "0A", Sid = [10] }) },
				{ (Connection, Type, Token) => Rows(Definition(1, "Client", Legacy.CustomFieldDefinitionKind.Text), Definition(2, "Document Profile", Legacy.CustomFieldDefinitionKind.Preset)) },
				{ (Connection, Type, Token) => Rows(new Legacy.CustomFieldPreset { Id = (2, 1), CustomFieldDefinitionId = 2, DisplayOrder = 1, Value = "Invoice" }, new Legacy.CustomFieldPreset { Id = (2, 2), CustomFieldDefinitionId = 2, DisplayOrder = 2, Value = "Letter" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.CustomFieldCategoryEntry { Id = (1, 1), CustomFieldCategoryId = 1, CustomFieldId = 1, DisplayOrder = 1 }, new Legacy.CustomFieldCategoryEntry { Id = (2, 2), CustomFieldCategoryId = 2, CustomFieldId = 2, DisplayOrder = 1 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.StorageVolume { Id = 1, Name = "Main", Path = "/volumes/main" }, new Legacy.StorageVolume { Id = 2, Name = "Old", Path = "/volumes/old" }) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_Everything()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		// The versions' query names the server's schema (`dbo.DocMiscInfo`), which SQLite cannot
		// hold, and the tree walk reads it itself: it fails on the test's database, so no versions,
		// version notes or version values. The options offer no tag or document category switches,
		// so no tags, tag links or categories are read.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		Assert.Equal(["User,01", "User,0A"], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => x.Id).Order());
		// The field catalog once for each kind of parent: files, versions and folders.
		var Parents = new[] { MigrationDbContextTables.DocumentFilePacket, MigrationDbContextTables.DocumentFileVersionPacket, MigrationDbContextTables.DocumentFolderPacket };
		Assert.Equal(Parents.SelectMany(x => new[] { (Frame.PrefixId(x, (long?)1), "Billing"), (Frame.PrefixId(x, (long?)2), "Court") }).Order(), (await Context.DbSet<CustomFieldCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal(Parents.SelectMany(x => new[] { (Frame.PrefixId(x, (long?)1), "Client"), (Frame.PrefixId(x, (long?)2), "Document Profile") }).Order(), (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal(Parents.SelectMany(x => new[] { (Frame.PrefixId(x, (long?)1), Frame.PrefixId(x, (long?)1)), (Frame.PrefixId(x, (long?)2), Frame.PrefixId(x, (long?)2)) }).Order(), (await Context.DbSet<CustomFieldCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CustomFieldCategory.Id, x.Final.Participant.Id)).Order());
		var Presets = (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).ToDictionary(x => x.Id);
		Assert.Equal(Parents.SelectMany(x => new[] { (Frame.PrefixId(x, (long?)2), "Invoice"), (Frame.PrefixId(x, (long?)2), "Letter") }).Order(), Presets.Values.Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Subject)).Order());

		Assert.Equal([("DocumentNode,10", "/Cases/"), ("DocumentNode,13", "/Archive/")], (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Folder.RelativePath)).OrderBy(x => x.Id));
		// A file whose blob has a volume is picked, one without is not supported; a file that
		// names its client is filed under that contact, at the top of its folders, and its name
		// takes a missing extension from its mime type.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath, x.Final.Parent.Id));
		Assert.Equal([
			("DocumentNode,11", PacketStatus.Picked, "Letter", "pdf", "/", "C-42"),
			("DocumentNode,12", PacketStatus.UnSupported, "Memo", "txt", "/Archive/", "")], Files);
		// A blank comment makes no note.
		Assert.Equal([("DocumentNode,10", "Open cases"), ("DocumentNode,11", "Signed")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)).Order());

		// A preset field's value is the id of its preset, under the file's definition.
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order().ToList();
		Assert.Equal(3, Values.Count);
		Assert.Contains(("DocumentNode,11", Frame.PrefixId(MigrationDbContextTables.DocumentFilePacket, (long?)1), "C-42"), Values);
		Assert.Equal(["Invoice", "Letter"], Values.Where(x => x.Item2.EndsWith(",2")).Select(x => Presets[x.Value].Final.Subject).Order());
	}
}
