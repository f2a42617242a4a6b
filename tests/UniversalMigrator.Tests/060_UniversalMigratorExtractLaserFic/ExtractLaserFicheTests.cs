using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LaserFiche.Agents;
using UniversalMigrator.Extract.LaserFiche.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LaserFiche;

namespace UniversalMigrator.Tests.Extract.LaserFiche;

/// <summary>
/// The LaserFiche extractor. The tree walk reads the nodes and their field values through the
/// node tables' queries, which sit in a text table that is not in this repository: a SQLite
/// database holds tables under those names. The catalog records' own queries name the server's
/// schema, which SQLite cannot hold, so the field definitions, presets and storage volumes are
/// given as records.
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
		// A folder at the root holding a document (kind -2) whose blob sits on volume 1, and a
		// document whose blob is on no known volume. The first document names its client and its
		// kind of document.
		Command.CommandText = """
			CREATE TABLE Query (Id, ParentId, Kind, Attributes, Name, Extension, MimeType, Comment, Blob_StorageId, StorageVolumeId, Created_At, Created_By, Updated_At, Updated_By);
			INSERT INTO Query VALUES
				(10, NULL, 0, 0, 'Cases', '', '', '', 0, NULL, '2024-01-02', X'01', '2024-01-03', X'01'),
				(11, 10, -2, 0, 'Letter', 'pdf', 'application/pdf', 'Signed', 1234567, 1, '2024-01-02', X'0A', '2024-01-03', X'0A'),
				(12, 10, -2, 0, 'Memo', '', 'text/plain', '', 99, 7, '2024-01-02', X'0A', '2024-01-03', X'0A');
			CREATE TABLE FieldValueQuery (DocumentNodeId, CustomFieldDefinitionId, FieldValueNumber, StringValue, NumberValue, DateValue, ByteValue);
			INSERT INTO FieldValueQuery VALUES
				(11, 1, 0, 'C-42', 0, NULL, NULL),
				(11, 2, 0, 'Invoice', 0, NULL, NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static CustomFieldDefinition Definition(long Id, string Name, CustomFieldDefinitionKind Kind) => new()
	{
		Id = Id, Name = Name, Description = "", DisplayName = "", Kind = Kind, TextLength = 40,
	};

	private sealed class Definitions : CustomFieldDefinitionCache
	{
		protected override async IAsyncEnumerable<CustomFieldDefinition> GetValuesAsync()
		{
			yield return Definition(1, "Client", CustomFieldDefinitionKind.Text);
			yield return Definition(2, "Document Profile", CustomFieldDefinitionKind.Preset);
		}
	}

	private sealed class Presets : CustomFieldPresetCache
	{
		protected override async IAsyncEnumerable<CustomFieldPreset> GetValuesAsync()
		{
			yield return new() { Id = (2, 1), CustomFieldDefinitionId = 2, DisplayOrder = 1, Value = "Invoice" };
		}
	}

	private sealed class Volumes : StorageVolumeCache
	{
		protected override async IAsyncEnumerable<StorageVolume> GetValuesAsync()
		{
			yield return new() { Id = 1, Name = "Main", Path = "/volumes/main" };
		}
	}

	private void Sources(ContainerBuilder Builder)
	{
		Builder.RegisterInstance(new Definitions { LegacyDb = null! }).As<CustomFieldDefinitionCache>();
		Builder.RegisterInstance(new Presets { LegacyDb = null! }).As<CustomFieldPresetCache>();
		Builder.RegisterInstance(new Volumes { LegacyDb = null! }).As<StorageVolumeCache>();
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_DocumentFolder = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileNote = new() { Include = true },
		Include_DocumentFileCustomFieldDefinition = new() { Include = true },
		Include_DocumentFileCustomFieldPreset = new() { Include = true },
		Include_DocumentFileCustomFieldValue = new() { Include = true },
	};

	[Fact]
	public async Task Extract_FoldersFilesAndTheirFieldValues()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), Sources,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<CustomFieldDefinitionAgent>(),
				IMigrationEngineActions.InvokeAgent<CustomFieldPresetAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<DocumentTreeAgent>()));

		using var Context = Store.Connect();
		Assert.Equal([("DocumentNode,10", "/Cases/")], (await Context.DbSet<DocumentFolderPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Folder.RelativePath)));

		// A file whose blob has a volume is picked, one without is not supported; a file that
		// names its client is filed under that contact, at the top of its folders, and its name
		// takes a missing extension from its mime type.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath, x.Final.Parent.Id));
		Assert.Equal([
			("DocumentNode,11", PacketStatus.Picked, "Letter", "pdf", "/", "C-42"),
			("DocumentNode,12", PacketStatus.UnSupported, "Memo", "txt", "/Cases/", "")], Files);
		Assert.Equal([("DocumentNode,11", "Signed")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)));

		// A preset field's value is the id of its preset, under the file's definition.
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).ToDictionary(x => x.Final.CustomFieldDefinition.Id, x => x.Final.Value);
		Assert.Equal("C-42", Values[Frame.PrefixId(MigrationDbContextTables.DocumentFilePacket, (long?)1)]);
		var Preset = Values[Frame.PrefixId(MigrationDbContextTables.DocumentFilePacket, (long?)2)];
		Assert.Equal("Invoice", (await Context.DbSet<CustomFieldPresetPacket>().SingleAsync(x => x.Id == Preset)).Final.Subject);
	}
}
