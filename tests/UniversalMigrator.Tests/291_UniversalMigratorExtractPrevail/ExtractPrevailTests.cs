using System.Collections.Immutable;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.Prevail.Legacy;
using Module = UniversalMigrator.Extract.Prevail;

namespace UniversalMigrator.Tests.Extract.Prevail;

/// <summary>
/// The case database extractor, run with every include through the engine's own phase list. The
/// matters are read by their own query from a SQLite database the test builds; the participating
/// contacts are put in place of their query through the database's list of readers; the document
/// templates are files under the content root. Unserved here (their readers are left out of the
/// list, and their "not implemented" errors are expected): contacts, contact addresses, calendar,
/// history, evidence, medical, ledger, employment (with their attachments and matter links),
/// messages, sms, notes, offices, practice areas, case/item types, custom field definitions,
/// damages, tasks, processes and their steps, document template records, users and user categories.
/// Several of these read column names or query texts from Legacy/Properties/TextTables.cs, whose
/// text is not in this repository.
/// </summary>
public sealed class ExtractPrevailTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Root = Directory.CreateTempSubdirectory("prevail-").FullName;
	private string Source => Path.Combine(Root, "prevail.sqlite");

	public ExtractPrevailTests()
	{
		Directory.CreateDirectory(Path.Combine(Root, "Templates"));
		File.WriteAllText(Path.Combine(Root, "Templates", "Letter.txt"), "Dear client");
		File.WriteAllText(Path.Combine(Root, "Templates", "Release.txt"), "I release");
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE matter (id, case_number, location_id, case_type_id, file_stage_id, active, archived, name, attorney_id, co_attorney_id, case_manager_id,
				appointment_details, company_name, disposition_date, last_paid_date, signed_date, injury_date, disability_date, sol_date, retained_date,
				injury_location, s_disposition_time, date_opened, user_created, date_modified, user_modified);
			INSERT INTO matter VALUES
				('M1', 'C-1', 'PI', 'T1', 'S1', 1, 0, 'Lee v Smith', 'U1', '', '', 'Call client', '', NULL, NULL, NULL, NULL, NULL, NULL, '2024-01-05', '', NULL, '2024-01-05 10:00:00', 'U1', '2024-01-06 10:00:00', 'U1'),
				('M2', 'C-2', 'PI', 'T1', 'S1', 0, 1, 'Old case', 'U2', '', 'U1', '', '', '2023-02-01', NULL, NULL, NULL, NULL, NULL, NULL, '', NULL, '2023-01-05 10:00:00', 'U1', '2023-02-01 10:00:00', 'U1');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		Directory.Delete(Root, true);
	}

	private static Legacy.MatterParticipatingContact Participant(string Id, string MatterId, string ContactId, bool IsClient) => new()
	{
		Id = Id, MatterId = MatterId, ContactId = ContactId, Type = IsClient ? "Client" : "Opposing", IsClient = IsClient, IsOpposingParty = !IsClient, AdditionalInformation = "",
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
					Participant("P2", "M1", "K9", false), Participant("P3", "M1", "K7", true), Participant("P4", "M2", "K8", true),
				}.ToAsyncEnumerable() },
		};
	}

	[Fact]
	public async Task Extract_Matters()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_DocumentContent_RootPath = new() { Enabled = true, Value = Root },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is OperationNotImplementedForTypeException, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// The document templates on disk hang under a placeholder matter and contact named after their folder.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Final.File.Name).ToList();
		Assert.Equal([("Letter", "Templates", "Templates"), ("Release", "Templates", "Templates")], Files.Select(x => (x.Final.File.Name, x.Final.Parent.Id, x.Final.DocumentCategory.Id)));
		var Versions = await Context.DbSet<DocumentFileVersionPacket>().ToListAsync();
		Assert.Equal([Path.Combine(Root, "Templates", "Letter.txt"), Path.Combine(Root, "Templates", "Release.txt")], Versions.Select(x => x.Final.Content.FromPath).Order());
		Assert.Equal(["Templates"], await Context.DbSet<ContactPacket>().Select(x => x.Id).ToListAsync());
		// The active matter is enabled and takes its client (not the opposing party) as its client contact;
		// the inactive one is disabled and closed on its disposition date.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal(
			[
				("M1", "C-1", "Lee v Smith", PacketStatus.Enabled, "K7", "PI", "S1", (DateTime?)null),
				("M2", "C-2", "Old case", PacketStatus.Disabled, "K8", "PI", "S1", new DateTime(2023, 2, 1)),
				("Templates", "Templates", "Templates", PacketStatus.Active, "Templates", "", "", null),
			],
			Matters.Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.MatterStage.Id, x.Final.Date_Closed?.DateTime)));
		// Contacts and staff by their roles on each matter; a role with no user (the harmless mistake: blank
		// user columns) is left out.
		string C = MigrationDbContextTables.ContactPacket, U = MigrationDbContextTables.UserPacket;
		var Participants = await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync();
		Assert.Equal(
			[
				("M1", C, "K7", "Client"), ("M1", C, "K9", "Opposing"), ("M1", U, "U1", "ResponsibleAttorney"),
				("M2", C, "K8", "Client"), ("M2", U, "U1", "CaseManager"), ("M2", U, "U2", "ResponsibleAttorney"),
			],
			Participants.Select(x => (x.Final.Matter.Id, x.Final.Participant.Type, x.Final.Participant.Id, x.Final.Participant.Role)).Order());
	}
}
