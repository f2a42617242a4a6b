using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.JalmeVan;

namespace UniversalMigrator.Tests.Extract.JalmeVan;

/// <summary>
/// The JalmeVan extractor over a SQLite database holding the matter note table whose query the
/// record gives. Most other queries and columns sit in text tables that are not in this
/// repository.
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
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Target_TimeZone = new() { Enabled = true, Value = "UTC" },
		Include_MatterNote = new() { Include = true },
		Include_NoteCategoryParticipatingMatterNote = new() { Include = true },
	};

	[Fact]
	public async Task Extract_MatterNotes()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterNoteAgent>()));

		using var Context = Store.Connect();
		var Matter = Frame.PrefixId(Module.Agents.MatterPacketNames.Table, "7");
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Final.Subject).ToList();
		// The row without an id is left out; a cancelled note is a deleted one; the day count is read as its date.
		Assert.Equal([("Call", PacketStatus.Normal, Matter), ("Void", PacketStatus.Deleted, Matter)], Notes.Select(x => (x.Final.Subject, x.Final.Status, x.Final.Parent.Id)));
		Assert.Equal(new DateTime(2024, 3, 1), Notes[0].Final.Date?.Date);
		Assert.Null(Notes[1].Final.Date);

		// Each note stands in its category.
		Assert.All(await Context.DbSet<NoteCategoryParticipatingEntityPacket>().ToListAsync(), x => Assert.Equal(Frame.PrefixId(Module.Agents.NoteCategoryPacketNames.Table, 3), x.Final.NoteCategory.Id));
	}
}
