using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using Legacy = UniversalMigrator.Extract.FenteniaCloud.Legacy;
using Module = UniversalMigrator.Extract.FenteniaCloud;

namespace UniversalMigrator.Tests.Extract.FenteniaCloud;

/// <summary>
/// The Fentenia cloud extractor, run through its engine's own phases and options below the licence
/// check, over a SQLite database holding the matter table that its record reads. The stage,
/// participant and contact queries are written for SQL Server, so their rows are handed to the
/// legacy database in place of those queries.
/// </summary>
public sealed class ExtractFenteniaCloudTests : IDisposable
{
	private static readonly Guid Matter_1 = Guid.Parse("00000000-0000-0000-0000-0000000000a1");
	private static readonly Guid Stage_Closed = Guid.Parse("00000000-0000-0000-0000-0000000000b1");
	private static readonly Guid Contact_1 = Guid.Parse("00000000-0000-0000-0000-0000000000c1");
	private static readonly Guid Shared_1 = Guid.Parse("00000000-0000-0000-0000-0000000000d1");
	private static readonly Guid User_1 = Guid.Parse("00000000-0000-0000-0000-0000000000e1");
	private static readonly Guid Office_1 = Guid.Parse("00000000-0000-0000-0000-0000000000f1");

	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"fentenia-cloud-{Guid.NewGuid():N}.sqlite");

	public ExtractFenteniaCloudTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE MATTER (M_UNIQNUM, M_BYOURREF, M_THEIRREF, M_OPENED, M_INITIALS, M_FILENUMBER, M_NAME, M_DESCRIPTION, M_SUMMARY,
				M_CLOSED, M_FOLDER, M_WORKINPROGRESS, M_MS_UNIQNUM, M_P_UNIQNUM, M_OFFICE, M_USER_RESPONSIBLE);
			INSERT INTO MATTER VALUES ($m1, 'C-7', 'C-7', '2023-01-02 00:00:00', NULL, 'Smith v Jones', 'Smith against Jones', 'Custody dispute', 'Family court',
				'2023-06-01 00:00:00', '', 1, $stage, NULL, $office, $user);
			""";
		Command.Parameters.AddWithValue("$m1", $"{Matter_1}");
		Command.Parameters.AddWithValue("$stage", $"{Stage_Closed}");
		Command.Parameters.AddWithValue("$office", $"{Office_1}");
		Command.Parameters.AddWithValue("$user", $"{User_1}");
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// The engine's own phases, as its run lists them after the project is created.
	/// </summary>
	private sealed class Engine : Module.MigrationEngine
	{
		public IMigrationEnginePhase[] Phases => [.. GetCustomMigrationEnginePhases()];
	}

	/// <summary>
	/// The legacy database with the stage, participant and contact rows in place of their SQL
	/// Server queries, and no participant roles. The agents whose options stay off do not start.
	/// </summary>
	private sealed class Database : Legacy.LegacyDatabase
	{
		private static IAsyncEnumerable<Legacy.MatterStage> Stages(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.MatterStage { Id = Stage_Closed, DisplayName = "Closed", DisplayText = "", IsSeparator = false, DisplayOrder = 1,
				Created_At_Utc = default, Updated_At_Utc = default, Created_By = null, Updated_By = null } }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.MatterParticipatingContact> Participants(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[]
			{
				// A party that is not the client comes first; the primary client is the one taken.
				new Legacy.MatterParticipatingContact { Id = Guid.NewGuid(), MatterId = Matter_1, ContactId = Guid.NewGuid(), RoleId = null, IsPrimaryClient = false,
					DisplayName = "", DisplayText = "", Created_At_Utc = default, Updated_At_Utc = default, Created_By = null, Updated_By = null },
				new Legacy.MatterParticipatingContact { Id = Guid.NewGuid(), MatterId = Matter_1, ContactId = Contact_1, RoleId = null, IsPrimaryClient = true,
					DisplayName = "", DisplayText = "", Created_At_Utc = default, Updated_At_Utc = default, Created_By = null, Updated_By = null },
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.ContactOutlookItem> Contacts(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { new Legacy.ContactOutlookItem { Id = Contact_1, SharedItemId = Shared_1, IsCompany = false, Company = "", FirstName = "Ann", MiddleName = "",
				LastName = "Smith", PrimaryPhone = "", PrimaryFax = "", Email1 = "", Email2 = "", Email3 = "", Address = "", DisplayNumber = "",
				DisplayName = "Ann Smith", DisplayText = "", Created_At_Utc = default, Updated_At_Utc = default, Created_By = null, Updated_By = null } }.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ Stages }, { Participants }, { Contacts },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.MatterParticipatingContactRole>() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_Matter_WithItsClient_Status_ResponsibleAttorneyAndOffice()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "UTC" },
			Include_Matter = new() { Include = true },
			Include_MatterParticipatingContact = new() { Include = true },
			Include_OfficeParticipatingMatter = new() { Include = true },
		};

		var Log = new ListLogger();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			x => x.RegisterType<Database>().As<Legacy.LegacyDatabase>().InstancePerLifetimeScope(),
			[IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()), .. new Engine().Phases]);

		Assert.DoesNotContain(Log.Entries, x => x.Level >= global::Framework.LogLevel.Error);

		using var Context = Store.Connect();
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		// Equal client and matter codes give the display number once; the stage's name gives the
		// status; the primary client's shared item is the client contact.
		Assert.Equal(($"{Matter_1}", "C-7", "Smith v Jones", PacketStatus.Archived, $"{Shared_1}", $"{Stage_Closed}"),
			(Matter.Id, Matter.Final.ReferenceCode, Matter.Final.Subject, Matter.Final.Status, Matter.Final.ClientContact.Id, Matter.Final.MatterStage.Id));
		// The summary comes before the description.
		Assert.Equal(["Family court", "Custody dispute"], Matter.Final.Description.ReplaceLineEndings("\n").Split('\n'));

		// The matter names its responsible attorney; the participant agent adds the participant
		// whose contact is known (by its shared item, in the plain role without a role row) and
		// drops the one whose contact is not.
		var Participants = (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync())
			.Select(x => (x.Final.Matter.Id, x.Final.Participant.Type, x.Final.Participant.Id, x.Final.Participant.Role))
			.OrderBy(x => x.Type).ToList();
		Assert.Equal(
			[
				($"{Matter_1}", MigrationDbContextTables.ContactPacket, $"{Shared_1}", "Contact"),
				($"{Matter_1}", MigrationDbContextTables.UserPacket, $"{User_1}", CustomFieldDefinitionPacketNames.ResponsibleAttorney),
			],
			Participants);
		var Office = Assert.Single(await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync());
		Assert.Equal($"{Matter_1}", Office.Final.Participant.Id);
		Assert.EndsWith($"{Office_1}", Office.Final.Office.Id);
		// The custom field value is switched off.
		Assert.Empty(await Context.DbSet<CustomFieldValuePacket>().ToListAsync());
	}
}
