using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using Legacy = UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.TrialWorks;

namespace UniversalMigrator.Tests.Extract.TrialWorks;

/// <summary>
/// The TrialWorks extractor over a SQLite database holding the statute of limitations table whose
/// query the record gives. The note query sits in a text table that is not in this repository, so
/// the note rows are handed to the legacy database in place of that query.
/// </summary>
public sealed class ExtractTrialWorksTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"trialworks-{Guid.NewGuid():N}.sqlite");

	public ExtractTrialWorksTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE custom_SOL_Matter (UDF_ANSI_NULL, flagIsMatter, recordID, customFieldID, Ref4595, Ref4597, SOL_DateDOA, SOL_Date, SOL_Type, SOL_Complied, SOL_CompliedWho, SOL_ExtensionDate);
			CREATE TABLE CustomFieldValue (CustomFieldValueID, UDF_ANSI_NULL, flagIsMatter, recordID, customFieldID);
			INSERT INTO custom_SOL_Matter VALUES (0, 1, 7, 3, 5, 7, '2023-05-01', '2025-05-01', 'Negligence', 0, NULL, NULL);
			INSERT INTO CustomFieldValue VALUES (90, 0, 1, 7, 3);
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
	/// The legacy database with the note rows in place of the note query.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static Legacy.MatterNote_Note Note(long Id, long? Case, long? Intake) => new()
		{
			Id = Id, MatterId_CaseTable = Case, MatterId_Intake = Intake, Date = new DateTime(2024, 3, 1), Subject = $"Note {Id}", Description = "Called the client.",
			Created_At = null, Updated_At = null, Created_By_Name = null, Updated_By_Name = null,
		};

		private static IAsyncEnumerable<Legacy.MatterNote_Note> Notes(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { Note(1, 7, null), Note(2, 7, 8), Note(3, null, null) }.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Notes } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_MatterNote = new() { Include = true },
		Include_MatterCustomFieldDefinition = new() { Include = true },
		Include_MatterCustomFieldValue = new() { Include = true },
	};

	[Fact]
	public async Task Extract_StatuteFieldsAndNotes()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.StaticDataAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterCustomFieldValueAgent_Sol>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterNoteAgent_Note>(),
				// The engine runs the fixed records a second time at the end of its phase.
				IMigrationEngineActions.InvokeAgent<Module.Agents.StaticDataAgent>()));

		using var Context = Store.Connect();
		// Only the case definitions are wanted: none stands on a contact, and the second run adds none.
		var Definitions = await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync();
		Assert.Equal(Definitions.Count, Definitions.DistinctBy(x => x.Id).Count());
		Assert.All(Definitions, x => Assert.Equal(MigrationDbContextTables.MatterPacket, x.Final.Parent.Type));
		Assert.Contains(Definitions, x => x.Id == CustomFieldDefinitionPacketNames.Statute_Date && x.Final.Kind == CustomFieldDefinitionPacketKind.Date);

		// Blank fields of the statute row make no value; the others stand on case 7 under their definitions.
		var Values = await Context.DbSet<CustomFieldValuePacket>().ToListAsync();
		var Matter = Module.Agents.MatterNoteAgent_Note.Id_Matter_CaseTable(7);
		Assert.All(Values, x => Assert.Equal(Matter, x.Final.Parent.Id));
		Assert.Equal([CustomFieldDefinitionPacketNames.Accident_Date, nameof(Legacy.MatterCustomFieldValue_Sol.SOL_Complied), nameof(Legacy.MatterCustomFieldValue_Sol.SOL_Type), CustomFieldDefinitionPacketNames.Statute_Date],
			Values.Select(x => x.Final.CustomFieldDefinition.Id).Order(StringComparer.Ordinal));
		Assert.Contains(Values, x => x.Final.Value.Contains("Negligence"));

		// A note stands under each case and intake it names; one that names none is left out.
		var Notes = await Context.DbSet<NotePacket>().ToListAsync();
		Assert.Equal([("Note 1", Matter), ("Note 2", Matter), ("Note 2", Module.Agents.MatterNoteAgent_Note.Id_Matter_Intake(8))],
			Notes.Select(x => (x.Final.Subject, x.Final.Parent.Id)).Order());
	}
}
