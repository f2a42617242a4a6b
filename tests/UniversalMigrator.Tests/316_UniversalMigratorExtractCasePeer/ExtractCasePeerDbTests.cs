using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.CasePeerDb.Legacy;
using Module = UniversalMigrator.Extract.CasePeerDb;

namespace UniversalMigrator.Tests.Extract.CasePeerDb;

/// <summary>
/// The CasePeer database extractor, as its engine joins its agents with every include on, over a
/// SQLite database holding the tables whose queries the records carry themselves and SQLite can
/// run (phones and their links, matters, and the litigation, other-party, other-plaintiff and
/// witness links). Users, contact types and matter notes read queries from a text table that is not
/// in this repository: the test hands their rows in its place. The rest stays unserved and its
/// readers stop at their query: contacts and contact references, e-mails, websites, postal
/// addresses, adjusters, tasks, the defendant and expert-witness links, the calendar and plaintiff
/// insurance (text tables); the clients (a table in another schema) and the insurances (query
/// templates that no database runs).
/// </summary>
public sealed class ExtractCasePeerDbTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string DatabaseFile = Path.Combine(Path.GetTempPath(), $"casepeerdb-{Guid.NewGuid():N}.sqlite");

	public ExtractCasePeerDbTests()
	{
		using var Connection = new SqliteConnection($"Data Source={DatabaseFile}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE PhoneData (id INTEGER, type, number TEXT, extension TEXT, createdat TEXT, updatedat TEXT);
			INSERT INTO PhoneData VALUES
				(1, 'cell', '555-0101', '', '2024-01-02', '2024-01-03'),
				(2, 'Fax', '555-0102', '', '2024-01-02', '2024-01-03'),
				(3, 'WORK', '555-0103', '12', '2024-01-02', '2024-01-03');
			CREATE TABLE PhoneToContact (id INTEGER, person_ContactReferenceId INTEGER, Reference_PhoneReferenceId INTEGER);
			INSERT INTO PhoneToContact VALUES (10, 100, 1), (11, 100, 2), (12, 101, 3), (13, 101, 99);
			CREATE TABLE Matters (Id INTEGER, Subject TEXT, Description TEXT, DisplayNumber TEXT, CourtNumber TEXT, PracticeArea TEXT, MatterStage TEXT,
				Source_Type TEXT, Source_Name TEXT, Drop_Reason TEXT, Reject_Reason TEXT, Retained TEXT, Retained_Date TEXT, Intake_Date TEXT, Injured_Date TEXT,
				Statute_Date TEXT, Closed_Date TEXT, ClientId INTEGER, Defendants INTEGER, PrimaryContactId INTEGER, IntakeUserId INTEGER, AssistantUserId INTEGER,
				ManagerUserId INTEGER, AccountantUserId INTEGER, LeadAttorneyUserId INTEGER, LienNegotiatorUserId INTEGER, LitigationAssistantUserId INTEGER,
				LitigationAttorneyUserId INTEGER, SupervisingAttorneyUserId INTEGER, OfficeId INTEGER, Created_At TEXT, Updated_At TEXT);
			INSERT INTO Matters VALUES
				(500, 'Roe v. Acme', 'Rear-ended', 'M-500', 'CV-1', 'Auto', 'Open', 'Web', 'Search', '', '', 'Yes', '2024-01-05', '2024-01-04', '2023-12-30',
					'2025-12-30', NULL, 7, 0, 100, 1, 2, 0, 0, 1, 0, 0, 0, 0, 1, '2024-01-04', '2024-01-06'),
				(501, 'Poe v. Bus Co', '', 'M-501', '', 'Premises', 'Closed', '', '', '', '', 'No', NULL, '2024-02-01', NULL,
					NULL, '2024-06-01', 8, 0, 0, 2, 0, 0, 0, 2, 0, 0, 0, 0, 1, '2024-02-01', '2024-06-01');
			CREATE TABLE MatterParticipatingContact_LitigationTab (id INTEGER, matterid INTEGER, CourtHouse_ContactReferenceId INTEGER, Judge_ContactReferenceId INTEGER,
				Clerk_ContactReferenceId INTEGER, Mediator_ContactReferenceId INTEGER, createdat TEXT, updatedat TEXT);
			INSERT INTO MatterParticipatingContact_LitigationTab VALUES (20, 500, 110, 111, 0, 113, '2024-02-01', '2024-02-02'), (21, 501, 120, 0, 122, 0, '2024-02-01', '2024-02-02');
			CREATE TABLE MatterParticipatingContact_OtherParty (id INTEGER, matterid INTEGER, description TEXT, PersonReference_ContactReferenceId INTEGER,
				FirmReference_ContactReferenceId INTEGER, AttorneyReference_ContactReferenceId INTEGER, createdat TEXT, updatedat TEXT);
			INSERT INTO MatterParticipatingContact_OtherParty VALUES (40, 500, 'Passenger', 130, 0, 0, '2024-02-01', '2024-02-02'), (41, 501, 'Owner', 131, 132, 0, '2024-02-01', '2024-02-02');
			CREATE TABLE MatterParticipatingContact_OtherPlaintiff (id INTEGER, matterid INTEGER, description TEXT, ReferenceForPerson_ContactReferenceId INTEGER,
				FirmReference_ContactReferenceId INTEGER, AttorneyReference_ContactReferenceId INTEGER, createdat TEXT, updatedat TEXT);
			INSERT INTO MatterParticipatingContact_OtherPlaintiff VALUES (50, 500, 'Driver', 140, 0, 141, '2024-02-01', '2024-02-02'), (51, 501, '', 142, 0, 0, '2024-02-01', '2024-02-02');
			CREATE TABLE MatterParticipatingContact_Witness (id INTEGER, matterid INTEGER, description TEXT, person_ContactReferenceId INTEGER,
				FirmReference_ContactReferenceId INTEGER, AttorneyReference_ContactReferenceId INTEGER, createdat TEXT, updatedat TEXT);
			INSERT INTO MatterParticipatingContact_Witness VALUES (30, 500, 'Saw the crash', 100, 0, 101, '2024-02-01', '2024-02-02'), (31, 501, 'Heard it', 150, 0, 0, '2024-02-01', '2024-02-02');
			""";
		Command.ExecuteNonQuery();
		// Clients and health insurances, in tables named after their records' columns.
		Command.CommandText = $"""
			CREATE TABLE client_tbl (Id, {Columns<Legacy.Client>()});
			INSERT INTO client_tbl (Id, Me_Name_First, Me_Name_Last, Me_Email1, Me_Phone1, Me_Phone1_Type, Me_Address1_Type, Me_Address1_Line1, Me_Address1_City, Me_Custom_Gender, Spouse_Name_First, Spouse_Name_Last, Created_At, Updated_At) VALUES
				(7, 'Rita', 'Roe', 'rita@roe.test', '555-0301', 'Cell', 'Home', '1 Main St', 'Salem', 'F', 'Sam', 'Roe', '2024-01-01', '2024-01-02'),
				(8, 'Pat', 'Poe', '', '555-0302', 'Home', '', '', '', '', '', '', '2024-01-01', '2024-01-02');
			CREATE TABLE health_tbl (Id, {Columns<Legacy.ClientHealthInsurance>()});
			INSERT INTO health_tbl (Id, MatterId, Plan_Type, Member_Name, Member_Number, CompanyContactId) VALUES (80, 500, 'PPO', 'Rita Roe', 'MN-1', 900), (81, 501, 'HMO', 'Pat Poe', 'MN-2', 0);
			""";
		Command.ExecuteNonQuery();
	}

	private static string Columns<T>() => string.Join(", ", typeof(T).GetProperties().Where(x => x.DeclaringType == typeof(T) && x.CanWrite).Select(x => x.Name));

	/// <summary>
	/// The rows of a test table, through the record's own parser.
	/// </summary>
	private static IAsyncEnumerable<T> Table<T>(string Connection, DatabaseConnectionType Type, string Name, CancellationToken Token)
		=> LegacyParser.ListAsync(Connection, Type, typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), $"SELECT * FROM {Name}", Token);

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(DatabaseFile);
	}

	/// <summary>
	/// The part's database, with rows in place of the queries in text tables that are not in this
	/// repository (users, contact types, matter notes, court house, judge, clerk and mediator
	/// references), and the clients and health insurances read from test tables through their own
	/// parsers: the client query reads a table of another schema, the health insurance query is a
	/// template, and SQLite runs neither.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static readonly DateTime At = new(2024, 1, 2);

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new Legacy.User[]
				{
					new() { Id = 1, BarNumber = "B-1", FirstName = "Ann", MiddleName = "", LastName = "Lee", Suffix = "", Email = "ann@firm.test", Fax = "", Phone = "555-0001", Disabled_At = null, Created_At = At, Updated_At = At },
					new() { Id = 2, BarNumber = "", FirstName = "Cal", MiddleName = "", LastName = "Fox", Suffix = "Jr", Email = "cal@firm.test", Fax = "", Phone = "", Disabled_At = At, Created_At = At, Updated_At = At },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Legacy.ContactType[]
				{
					new() { Id = 60, ReferenceCode = "med", Subject = "Medical Provider" },
					new() { Id = 61, ReferenceCode = "ins", Subject = "Insurance Company" },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Legacy.MatterNote[]
				{
					new() { Id = 70, MatterId = 500, Description = "<p>Called client</p>", Is_Draft = false, Created_By = 1, Created_At = At, Updated_At = At },
					new() { Id = 71, MatterId = 501, Description = "Draft letter", Is_Draft = true, Created_By = 2, Created_At = At, Updated_At = At },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Legacy.ContactReference_CourtHouse[]
				{
					new() { Id = 110, ContactId = 900, County = "Essex", Type = "Superior", Created_At = At, Updated_At = At },
					new() { Id = 120, ContactId = 901, County = "Kent", Type = "District", Created_At = At, Updated_At = At },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Legacy.ContactReference_Judge[] { new() { Id = 111, ContactId = 902, Deliberation = "Bench", Created_At = At, Updated_At = At } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Legacy.ContactReference_Clerk[] { new() { Id = 122, ContactId = 903, Created_At = At, Updated_At = At } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Legacy.ContactReference_Mediator[] { new() { Id = 113, ContactId = 904, Note = "Retired judge", Created_At = At, Updated_At = At } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => Table<Legacy.Client>(Connection, Type, "client_tbl", Token) },
				{ (Connection, Type, Token) => Table<Legacy.ClientHealthInsurance>(Connection, Type, "health_tbl", Token) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryKindTheRepositoryOrTheTestServes()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={DatabaseFile}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, Store, Log, x => x is SqliteException, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		async Task<List<T>> All<T>() where T : Packet, new() => (await Context.DbSet<T>().ToListAsync()).Select(x => x.Final).OrderBy(x => x.Id, StringComparer.Ordinal).ToList();
		string Client(long Id, string Role = "CaseParticipant") => $"CaseParticipant,{Id},{Role}";

		// A disabled user is disabled.
		Assert.Equal([("1", "Ann Lee", PacketStatus.Active), ("2", "Cal Fox", PacketStatus.Disabled)], (await All<UserPacket>()).Select(x => (x.Id, $"{x.FirstName} {x.LastName}", x.Status)));
		// A client is a contact, and so is a named spouse.
		Assert.Equal([(Client(7), "Rita Roe"), (Client(7, "Spouse"), "Sam Roe"), (Client(8), "Pat Poe")], (await All<ContactPacket>()).Select(x => (x.Id, $"{x.FirstName} {x.LastName}")));
		Assert.Equal([(Client(7), "rita@roe.test")], (await All<EmailAddressPacket>()).Select(x => (x.Parent.Id, x.Value)));
		Assert.Equal([(Client(7), "1 Main St", "Salem")], (await All<PostalAddressPacket>()).Select(x => (x.Parent.Id, x.Street1, x.City)));
		Assert.Equal([(Client(7), "mm_cnt_Contact,Death_IsDeceased", "False"), (Client(7), "mm_cnt_Contact,Gender", "F"), (Client(8), "mm_cnt_Contact,Death_IsDeceased", "False")],
			(await All<CustomFieldValuePacket>()).Where(x => x.Parent.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Parent.Id, x.CustomFieldDefinition.Id, x.Value)));

		// Each phone link gives one phone of its contact, its type setting kind and location; the
		// link to a phone that is not in the table (13) gives nothing. A client's phones come from its row.
		Assert.Equal(
			[
				("100", "555-0101", PhoneAddressPacketKind.Landline, AddressPacketLocation.Mobile),
				("100", "555-0102", PhoneAddressPacketKind.Fax, AddressPacketLocation.Work),
				("101", "555-0103", PhoneAddressPacketKind.Landline, AddressPacketLocation.Work),
				(Client(7), "555-0301", PhoneAddressPacketKind.Other, AddressPacketLocation.Other),
				(Client(8), "555-0302", PhoneAddressPacketKind.Other, AddressPacketLocation.Other),
			],
			(await All<PhoneAddressPacket>()).Select(x => (x.Parent.Id, x.PhoneNumber, x.Kind, x.Location)).OrderBy(x => x.PhoneNumber));

		// Matters name their client, stage and practice area, which are stored from the matters.
		Assert.Equal([("500", "Roe v. Acme", Client(7), "Open", "Auto"), ("501", "Poe v. Bus Co", Client(8), "Closed", "Premises")], (await All<MatterPacket>()).Select(x => (x.Id, x.Subject, x.ClientContact.Id, x.MatterStage.Id, x.PracticeArea.Id)));
		Assert.Equal(["Closed", "Open"], (await All<MatterStagePacket>()).Select(x => x.Id));
		Assert.Equal(["Auto", "Premises"], (await All<PracticeAreaPacket>()).Select(x => x.Id));
		Assert.Equal([("500", "CourtCase_Number", "CV-1"), ("500", "Incident_Date", "2023-12-30"), ("500", "Referral_Source", "Search"), ("500", "Referral_Type", "Web"), ("500", "Statute_Date", "2025-12-30")],
			(await All<CustomFieldValuePacket>()).Where(x => x.Parent.Type == MigrationDbContextTables.MatterPacket).Select(x => (x.Parent.Id, x.CustomFieldDefinition.Id.Split(',')[1], x.Value)));
		// A draft note is invisible.
		Assert.Equal([("500", "Called client", PacketStatus.Visible), ("501", "Draft letter", PacketStatus.Invisible)],
			(await All<NotePacket>()).Where(x => x.Parent.Type == MigrationDbContextTables.MatterPacket).Select(x => (x.Parent.Id, x.Description.Text, x.Status)));

		// The users of a matter, and its contacts from the litigation tab (through the court house,
		// judge, clerk and mediator references), other parties, other plaintiffs and witnesses; a
		// role whose column holds 0 makes no participant.
		Assert.Equal(
			[
				("500", "AssistingAttorney", "2"), ("500", "AttorneyRole", "101"), ("500", "AttorneyRole", "141"), ("500", "Court", "900"), ("500", "IntakeSpecialist", "1"), ("500", "Judge", "902"), ("500", "Mediator", "904"),
				("500", "OtherParty", "130"), ("500", "PersonRole", "100"), ("500", "PersonRole", "140"), ("500", "ResponsibleAttorney", "1"),
				("501", "Clerk", "903"), ("501", "Court", "901"), ("501", "IntakeSpecialist", "2"), ("501", "OppositionAttorneyFirm", "132"), ("501", "OtherParty", "131"), ("501", "PersonRole", "142"), ("501", "PersonRole", "150"), ("501", "ResponsibleAttorney", "2"),
			],
			(await All<MatterParticipatingEntityPacket>()).Select(x => (x.Matter.Id, x.Participant.Role, x.Participant.Id)).Order());
		Assert.All(await All<MatterParticipatingEntityPacket>(), x => Assert.Equal(x.Participant.Id.Length == 1 ? MigrationDbContextTables.UserPacket : MigrationDbContextTables.ContactPacket, x.Participant.Type));

		// Contact types are categories; the referenced contacts are in the court, judge, clerk and
		// mediator categories, a judge's deliberation and a mediator's note their notes.
		Assert.Equal([("60", "Medical Provider"), ("61", "Insurance Company")], (await All<ContactCategoryPacket>()).Select(x => (x.Id, x.Subject)));
		Assert.Equal([("900", "Court"), ("902", "Judge"), ("904", "Mediator"), ("901", "Court"), ("903", "Clerk")], (await All<ContactCategoryParticipatingEntityPacket>()).Select(x => (x.Participant.Id, x.ContactCategory.Id)));
		Assert.Equal([("902", "Bench"), ("904", "Retired judge")], (await All<NotePacket>()).Where(x => x.Parent.Type == MigrationDbContextTables.ContactPacket).Select(x => (x.Parent.Id, x.Description.Text)));

		// Health insurances are policies of their matter; an insurer id of 0 names no insurer.
		Assert.Equal([("ClientHealthInsurance,80", "PPO", "MN-1"), ("ClientHealthInsurance,81", "HMO", "MN-2")], (await All<InsurancePolicyPacket>()).Select(x => (x.Id, x.Kind, x.ReferenceCode)));
		Assert.Equal([("ClientHealthInsurance,80", "500"), ("ClientHealthInsurance,81", "501")], (await All<InsurancePolicyRelatedEntityPacket>()).Select(x => (x.InsurancePolicy.Id, x.RelatedTo.Id)));
		Assert.Equal([("ClientHealthInsurance,80", "900")], (await All<InsurancePolicyParticipatingEntityPacket>()).Select(x => (x.InsurancePolicy.Id, x.Participant.Id)));
	}
}
