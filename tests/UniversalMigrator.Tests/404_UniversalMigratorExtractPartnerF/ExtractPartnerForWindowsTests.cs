using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.PartnerForWindows;
using Legacy = UniversalMigrator.Extract.PartnerForWindows.Legacy;

namespace UniversalMigrator.Tests.Extract.PartnerForWindows;

/// <summary>
/// The extractor's users, read by the user record's own query from a local SQLite database in place
/// of the legacy server, through the module's own database and agent.
/// </summary>
public sealed class ExtractPartnerForWindowsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"p4w-{Guid.NewGuid():N}.sqlite");

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private void CreateSource()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE tblAuthorisations (c_UserName TEXT, c_UserType INTEGER, d_DefaultStaffRole INTEGER, d_StaffBranch INTEGER,
				d_StaffWorkGroup INTEGER, d_StaffGrade INTEGER, m_StaffName TEXT, x_StaffSalutation TEXT, x_ContactEmail TEXT,
				x_StaffEmail TEXT, x_ContactNo TEXT, x_ContactMob TEXT);
			INSERT INTO tblAuthorisations VALUES ('ANN', 1, 0, 3, 7, 2, 'Ann Lee', 'Ms', '', 'ann@firm.test', '555 1', '');
			INSERT INTO tblAuthorisations VALUES ('BOB', 2, 0, 3, 7, 2, 'Bob Stone', 'Mr', 'bob@firm.test', 'b2@firm.test', '', '555 9');
			INSERT INTO tblAuthorisations VALUES ('BOB', 2, 0, 3, 7, 2, 'Bob Stone', 'Mr', 'bob@firm.test', 'b2@firm.test', '', '555 9');
			""";
		Command.ExecuteNonQuery();
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_User = new() { Include = true },
		Include_OfficeParticipatingUser = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UsersWithTheirStatusEmailAndOffices()
	{
		CreateSource();

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>()));

		using var Context = Store.Connect();
		// A duplicated row gives one user; one who has left is inactive, and the staff e-mail stands
		// in for a blank contact e-mail.
		Assert.Equal([("Ann", "Lee", "ann@firm.test", PacketStatus.Active), ("Bob", "Stone", "bob@firm.test", PacketStatus.Inactive)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Status)).Order());

		// Each user takes part in its work group and its branch; two users in one office keep
		// links of their own.
		Assert.Equal(4, (await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Select(x => x.Id).Distinct().Count());
	}

	/// <summary>
	/// The module's own engine, opened only to hand its phases to the run.
	/// </summary>
	private sealed class Engine : Module.MigrationEngine
	{
		public IMigrationEnginePhase[] Phases => [.. GetCustomMigrationEnginePhases()];
	}

	/// <summary>
	/// The e-mails, their parties, the case items they are filed under and the agendas of those
	/// folders, handed to the database in place of the queries, whose text is not in this repository.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static Legacy.Communication Mail(long Id, string Subject, DateTime? Received_At) => new()
		{
			Id = Id, Subject = Subject, Sent_At = new(2024, 2, 1, 9, 30, 0), Received_At = Received_At, ConversationId = $"conv-{Id}", Priority = Legacy.CommunicationPriority.Unknown,
		};

		private static Legacy.CaseItem Item(long Id, long ParentId) => new() { Id = Id, ParentId = ParentId, DisplayOrder = 0, Subject = $"Item {Id}", Created_At = null, Completed_At = null };

		private static Legacy.CommunicationParticipatingEmailer Party(long Id, Legacy.EmailerType Type, string Email) => new()
		{
			Id = Id, EmailAddress = Email, SentOnBehalfOfEmailAddress = "", EmailerType = Type, ItemId = 101,
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { Mail(101, "Contract draft", new(2024, 2, 1, 10, 0, 0)), Mail(102, "Loose mail", null), Mail(103, "Client question", null) }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { Party(1, Legacy.EmailerType.From, "ann@firm.test"), Party(2, Legacy.EmailerType.To, "cli@client.test"), Party(3, Legacy.EmailerType.Unknown, "x@other.test") }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { Item(10, 0), Item(101, 10), Item(20, 0), Item(103, 20) }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[]
				{
					new Legacy.Agenda { Id = 10, ContactId = "C7", MatterNumber = 3, IsDefaultAgenda = true },
					new Legacy.Agenda { Id = 20, ContactId = "C9", MatterNumber = null, IsDefaultAgenda = true },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.MatterArchived>() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_CommunicationsWithTheirLinksAndParties()
	{
		await EngineRun.RunAsync(Options with
		{
			Include_User = new(),
			Include_OfficeParticipatingUser = new(),
			Target_TimeZone = new() { Enabled = true, Value = "Europe/London" },
			Include_Communication = new() { Include = true },
			Include_CommunicationRelatedMatter = new() { Include = true },
			Include_CommunicationRelatedContact = new() { Include = true },
			Include_CommunicationRelatedDocumentFile = new() { Include = true },
			Include_CommunicationParticipatingEmailAddress = new() { Include = true },
		}, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			[IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()), .. new Engine().Phases]);

		using var Context = Store.Connect();
		// Each e-mail is a communication under its own id, with its subject and conversation; an
		// e-mail not yet received has no end date.
		var Mails = (await Context.DbSet<CommunicationPacket>().ToListAsync()).OrderBy(x => x.Final.Subject).ToList();
		Assert.Equal([("Client question", "conv-103", false), ("Contract draft", "conv-101", true), ("Loose mail", "conv-102", false)],
			Mails.Select(x => (x.Final.Subject, x.Final.ConversationItemId, x.Final.Date.Till.HasValue)));
		Assert.All(Mails, x => Assert.Equal((x.Id, true), (x.Final.Id, x.Final.Date.From.HasValue)));
		var Draft = Mails[1];

		// The agenda of the top folder that the e-mail is filed under gives its parent: the matter of
		// the agenda's contact and number, or the contact where the agenda names no matter; an e-mail
		// filed nowhere is linked to nothing.
		var Links = (await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).OrderBy(x => x.Final.RelatedTo.Type).ToList();
		Assert.Equal([(Mails[0].Id, MigrationDbContextTables.ContactPacket), (Draft.Id, MigrationDbContextTables.MatterPacket)],
			Links.Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Type)));
		Assert.Contains("C9", Links[0].Final.RelatedTo.Id);
		Assert.Contains("C7", Links[1].Final.RelatedTo.Id);

		// Every e-mail is also the document of its case item.
		Assert.Equal(3, (await Context.DbSet<CommunicationRelatedDocumentFilePacket>().ToListAsync()).Count(x => x.Final.DocumentFile.Id.EndsWith(x.Final.Communication.Id[^3..])));

		// The parties of an e-mail keep their addresses; a party of no known kind keeps no role.
		Assert.Equal([("ann@firm.test", CommunicationParticipatingPacketRole.From), ("cli@client.test", CommunicationParticipatingPacketRole.To), ("x@other.test", CommunicationParticipatingPacketRole.Unknown)],
			(await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).Where(x => x.Final.Communication.Id == Draft.Id).Select(x => (x.Final.Participant.Email, x.Final.Role)).Order());
	}
}
