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
using Legacy = UniversalMigrator.Extract.Prevail.Legacy;
using Module = UniversalMigrator.Extract.Prevail;

namespace UniversalMigrator.Tests.Extract.Prevail;

/// <summary>
/// The case database extractor. The matters are read by their own query from a SQLite database the
/// test builds; the participating contacts, whose column names are in a table that is not in this
/// repository, are put in place of their query through the database's list of readers. A real run
/// stops at the readers whose query texts are in such tables (contacts, calendar, history, evidence,
/// medical, ledger, employment, messages, notes, offices, practice areas, processes, users).
/// </summary>
public sealed class ExtractPrevailTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"prevail-{Guid.NewGuid():N}.sqlite");

	public ExtractPrevailTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE matter (id, case_number, location_id, case_type_id, file_stage_id, active, archived, name, attorney_id, co_attorney_id, case_manager_id,
				appointment_details, company_name, disposition_date, last_paid_date, signed_date, injury_date, disability_date, sol_date, retained_date,
				injury_location, s_disposition_time, date_opened, user_created, date_modified, user_modified);
			INSERT INTO matter VALUES
				('M1', 'C-1', 'PI', 'T1', 'S1', 1, 0, 'Lee v Smith', 'U1', '', '', 'Call client', '', NULL, NULL, NULL, NULL, NULL, NULL, '2024-01-05', '', NULL, '2024-01-05 10:00:00', 'U1', '2024-01-06 10:00:00', 'U1'),
				('M2', 'C-2', 'PI', 'T1', 'S1', 0, 1, 'Old case', '', '', '', '', '', '2023-02-01', NULL, NULL, NULL, NULL, NULL, NULL, '', NULL, '2023-01-05 10:00:00', 'U1', '2023-02-01 10:00:00', 'U1');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Legacy.MatterParticipatingContact Participant(string Id, string ContactId, bool IsClient) => new()
	{
		Id = Id, MatterId = "M1", ContactId = ContactId, Type = "", IsClient = IsClient, IsOpposingParty = !IsClient, AdditionalInformation = "",
		CustomFieldValues = ImmutableDictionary<string, object?>.Empty, Created_At = new(2024, 1, 5, 0, 0, 0, TimeSpan.Zero), Created_By = "U1", Updated_At = null, Updated_By = "U1",
	};

	/// <summary>
	/// The matters come from the module's own reader; the participating contacts from the test.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ Legacy.Matter.ListAsync },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
				{
					Participant("P2", "K9", false), Participant("P3", "K7", true),
				}.ToAsyncEnumerable() },
		};
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_Matter = new() { Include = true },
	};

	[Fact]
	public async Task Extract_Matters()
	{
		var Options = this.Options;
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		using var Context = Store.Connect();
		// The active matter is enabled and takes its client (not the opposing party) as its client contact; the
		// inactive one is disabled and closed on its disposition date.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal(
			[
				("M1", "C-1", "Lee v Smith", PacketStatus.Enabled, "K7", "PI", (DateTime?)null),
				("M2", "C-2", "Old case", PacketStatus.Disabled, (string?)null, "PI", new DateTime(2023, 2, 1)),
			],
			Matters.Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.Status, string.IsNullOrEmpty(x.Final.ClientContact.Id) ? null : x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.Date_Closed?.DateTime)));
	}
}
