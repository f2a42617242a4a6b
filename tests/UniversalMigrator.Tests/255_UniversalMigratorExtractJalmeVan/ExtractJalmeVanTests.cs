using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.JalmeVan;

namespace UniversalMigrator.Tests.Extract.JalmeVan;

/// <summary>
/// The JalmeVan extractor over a SQLite database holding the matter note table whose query the
/// record gives, and a test table named in the options, read whole as custom objects.
/// Unserved: every other reader; its query or columns sit in text tables that are not in this
/// repository (Objects.Resources, a.cf, Strings, the matter-contact column constants).
/// </summary>
public sealed class ExtractJalmeVanTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"jalmevan-{Guid.NewGuid():N}.sqlite");

	public ExtractJalmeVanTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Dates are day counts from 1800-12-28: 81513 is 2024-03-01. A row without an id is no note.
		Command.CommandText = """
			CREATE TABLE tblMatterNotes (MatterNoteId, Date, CaseFileId, CompanyId, TypeId, Cancelled, Urgent, Subject, Notes, CreatedBy, TimeOfDate, ModifiedDate, ModifiedTime);
			INSERT INTO tblMatterNotes VALUES
				(5, 81513, '7', 0, 3, 0, 0, 'Call', 'Called the client.', 0, 0, 81513, 0),
				(6, 0, '7', 0, 3, 1, 0, 'Void', 'Entered twice.', 0, 0, 0, 0),
				(0, 81513, '7', 0, 3, 0, 0, 'Orphan', 'No id.', 0, 0, 0, 0);
			CREATE TABLE tblBloodTests (Id, Result);
			INSERT INTO tblBloodTests VALUES (1, 'Negative'), (2, 'Positive');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	[Fact]
	public async Task Extract_MatterNotes()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "UTC" },
			Include_CustomObjectDefinition_Name = new() { Enabled = true, Value = new() { Text = ["tblBloodTests", " ", "tblBloodTests"] } },
		});

		// The readers named above as unserved fail on the test's database.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException);

		using var Context = Store.Connect();
		var Matter = Frame.PrefixId(Module.Agents.MatterPacketNames.Table, "7");
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Final.Subject).ToList();
		// The row without an id is left out; a cancelled note is a deleted one; the day count is read as its date.
		Assert.Equal([("Call", PacketStatus.Normal, Matter), ("Void", PacketStatus.Deleted, Matter)], Notes.Select(x => (x.Final.Subject, x.Final.Status, x.Final.Parent.Id)));
		Assert.Equal(new DateTime(2024, 3, 1), Notes[0].Final.Date?.Date);
		Assert.Null(Notes[1].Final.Date);

		// Each note stands in its category.
		Assert.All(await Context.DbSet<NoteCategoryParticipatingEntityPacket>().ToListAsync(), x => Assert.Equal(Frame.PrefixId(Module.Agents.NoteCategoryPacketNames.Table, 3), x.Final.NoteCategory.Id));

		// The rows of each named test table (blank and repeated names dropped) are custom object instances.
		var Tests = (await Context.DbSet<CustomObjectInstancePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([(Frame.PrefixId("tblBloodTests", "1"), "tblBloodTests"), (Frame.PrefixId("tblBloodTests", "2"), "tblBloodTests")], Tests.Select(x => (x.Id, x.Final.CustomObjectDefinition.Id)));
		Assert.Contains("Positive", Tests[1].Source.Content);
	}
}
