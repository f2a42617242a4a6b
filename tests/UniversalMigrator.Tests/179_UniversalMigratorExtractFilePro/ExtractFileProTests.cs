using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.FilePro;

namespace UniversalMigrator.Tests.Extract.FilePro;

/// <summary>
/// The FilePro extractor over a SQLite database holding the tables its matter-type, practice-area
/// and matter-note queries name (the other readers' queries and columns sit in text tables that
/// are not in this repository).
/// </summary>
public sealed class ExtractFileProTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"filepro-{Guid.NewGuid():N}.sqlite");

	public ExtractFileProTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Attorneys (MT_Ref_Code, Matt_Type);
			INSERT INTO Attorneys VALUES ('LIT', 'Litigation');
			CREATE TABLE Attorney (PA_Ref_Code, Matt_Type, Matt_Desc, Matt_Udf, Inactive);
			INSERT INTO Attorney VALUES ('PI', 'LIT', 'Personal injury', '', 0);
			CREATE TABLE Matt_Notes (REF_CODE, "NOTE 1", "NOTE 2");
			INSERT INTO Matt_Notes VALUES ('M-1', 'Called the court', '');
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
		Include_PracticeArea = new() { Include = true },
		Include_MatterNote = new() { Include = true },
	};

	[Fact]
	public async Task Extract_PracticeAreasUnderTheirMatterTypeAndMatterNotes()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.PracticeArea1Agent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.PracticeArea2Agent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterNoteAgent>()));

		using var Context = Store.Connect();
		// The matter type is a top practice area; the practice area sits under the matter type it
		// names.
		var Areas = (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).ToDictionary(x => x.Final.ReferenceCode);
		Assert.Equal(["LIT", "PI"], Areas.Keys.Order());
		Assert.Equal(("Litigation", "Personal injury"), (Areas["LIT"].Final.Subject, Areas["PI"].Final.Subject));
		Assert.Equal(Areas["LIT"].Id, Areas["PI"].Final.ParentPracticeArea.Id);
		// Both note slots become notes on their matter; the filled one takes the legacy note's
		// subject, the empty one the plain note subject.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Description.Text, x.Final.Subject, x.Final.Parent.Id));
		Assert.Equal([("Called the court", "LegacyNote1", "M-1"), ("", "Note", "M-1")], Notes);
	}
}
