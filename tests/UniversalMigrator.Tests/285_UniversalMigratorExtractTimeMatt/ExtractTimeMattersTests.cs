using System.Collections.Immutable;
using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.TimeMatters.Legacy;
using Module = UniversalMigrator.Extract.TimeMatters;

namespace UniversalMigrator.Tests.Extract.TimeMatters;

/// <summary>
/// The Time Matters extractor, as its engine joins its agents with every include on, over a SQLite
/// database that the test builds with the tables whose queries are in the repository (users and
/// documents, staff, activity categories, billing configurations, e-mails with their attachments and
/// matter links, the property table; the related-entity tables, whose automatic query cannot run).
/// The notes and the phone calls are read by their own parsers from rows of the names that their
/// queries return. The other readers' queries or columns are in tables that are not in this
/// repository, so their rows are handed to the legacy database in their place.
/// </summary>
public sealed class ExtractTimeMattersTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"timematters-{Guid.NewGuid():N}.sqlite");

	public ExtractTimeMattersTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Dates count days from 28 December 1800 (81513 is 1 March 2024) and times hundredths of a
		// second plus one (3600001 is 10:00).
		Command.CommandText = """
			CREATE TABLE "%BASE_USERS" (ID, LOGIN);
			INSERT INTO "%BASE_USERS" VALUES ('U1', 'alice');
			CREATE TABLE "%DOCUMENTS" (sysid, con_id, mat_id, CONTENT, ccode, "desc", date, time, created_by, c_date, c_time, m_date, m_time, CREATED_BY_ID);
			INSERT INTO "%DOCUMENTS" VALUES
				('D1', 'C1', 'M1', '&\Leases\lease.pdf', 'lease,misc', 'Lease', 81513, 3600001, 'alice', 81513, 3600001, 81514, 3600001, 'U1'),
				('D2', 'C2', NULL, 'C:\Files\letter.docx', NULL, 'Letter', 81514, 3600001, 'alice', 81514, 3600001, 81514, 3600001, 'U1'),
				('D3', 'C3', NULL, 'C:\Files\orphan.txt', NULL, 'Orphan', 81514, 3600001, 'bob', 81514, 3600001, 81514, 3600001, 'U9');
			CREATE TABLE Staff (Id, IsEnabled, FirstName, MiddleName, LastName, Initials, Phone1, Phone2, Phone3, IsGroup, Rate_CategoryId, Rate_CategoryItemLevel, Rate_Default,
				Created_At, Created_At_LocalUtcOffset, Updated_At, Updated_At_LocalUtcOffset, Type, ParentInitials, ChildInitials);
			-- The staff reader takes IsEnabled as an inactive flag: 0 is a member in service.
			INSERT INTO Staff VALUES
				('S1', 0, 'Ann', '', 'Lee', 'AL', '555-0101', '', '', 'N', '', 0, 250, 81513, 3600001, 81514, 3600001, '', '', ''),
				('S2', 0, 'Bob', '', 'Ray', 'BR', '555-0102', '', '', 'N', '', 0, 150, 81513, 3600001, 81514, 3600001, '', '', '');
			CREATE TABLE MATTYPES (Id, ReferenceCode, Subject, Description, BillingType, Type, Rate, Units, Flags, Creator, CreatedDate, CreatedTime, ModifiedDate, ModifiedTime);
			INSERT INTO MATTYPES VALUES
				('K1', 'RES', 'Research', 'Legal research', 'E', 'TIME', 200, 1.5, 0, 'alice', 81513, 3600001, 81514, 3600001),
				('K2', 'CPY', 'Copies', 'Photocopies', 'E', 'EXP', 0.25, 10, 0, 'alice', 81513, 3600001, 81514, 3600001);
			CREATE TABLE PROJECTS (Id, ParentId, Type, Description, OriginatingUsers, ResponsibleUsers, OtherUsers, CreatedDate, CreatedTime, ModifiedDate, ModifiedTime);
			INSERT INTO PROJECTS VALUES
				('B1', 'M1', 'Matter', 'Billing notes', 'S1', 'S2', '', 81513, 3600001, 81514, 3600001),
				('B2', 'M2', 'Matter', '', '', 'S1,,S2', '', 81513, 3600001, 81514, 3600001),
				('B3', 'M2', 'Time', 'Not a matter', 'S1', '', '', 81513, 3600001, 81514, 3600001);
			CREATE TABLE comm ("TableName.PrimaryKeyName", "TableName.ContactIdName", "TableName.MatterIdName", "TableName.DateName", "TableName.TimeName", "TableName.FromAddressName",
				"TableName.ToAddressName", "TableName.CheckCopyAddressName", "TableName.BlindCheckCopyAddressName", "TableName.PrimaryStaffInitials", "TableName.SubjectName",
				"TableName.m_ExtraInformationName", "TableName.BodyName", "TableName.CreateDateName", "TableName.CreateTimeName", "TableName.ChangeDateName", "TableName.ChangeTimeName");
			INSERT INTO comm VALUES
				('E1', 'C1', 'M1', 81513, 3600001, 'ann@firm.test', 'cy@client.test', 'dee@client.test', '', 'AL', 'Lease draft', 'See attached', '<p>See attached</p>', 81513, 3600001, 81514, 3600001),
				('E2', 'C2', 'M2', 81514, 3600001, 'bob@firm.test', 'eve@client.test', '', '', 'BR', 'Hearing', 'Date set', '<p>Date set</p>', 81514, 3600001, 81514, 3600001);
			CREATE TABLE att ("TableName.PrimaryKeyName", "TableName.NameName");
			INSERT INTO att VALUES ('T1', 'lease.pdf'), ('T2', 'notice.pdf');
			CREATE TABLE comm_att ("TableName.CommunicationIdName", "TableName.AttachmentIdName");
			INSERT INTO comm_att VALUES ('E1', 'T1'), ('E2', 'T2');
			CREATE TABLE comm_mtr ("TableName.PrimaryKeyName", "TableName.MatterIdName");
			INSERT INTO comm_mtr VALUES ('E1', 'M1'), ('E2', 'M2');
			-- The tables of the related-entity queries, whose automatic query fails on its undefined alias.
			CREATE TABLE M_C (a, b, c, d); CREATE TABLE C_M (a, b, c, d); CREATE TABLE M_M (a, b, c, d); CREATE TABLE C_A (a, b, c, d); CREATE TABLE A_C (a, b, c, d);
			CREATE TABLE C_T (a, b, c, d); CREATE TABLE T_C (a, b, c, d); CREATE TABLE C_P (a, b, c, d); CREATE TABLE P_C (a, b, c, d); CREATE TABLE C_C (a, b, c, d);
			-- The property table, whose reader takes the creator and the creation date from a column named
			-- after the users table.
			CREATE TABLE "PROPERT.DBF" ("%PROPERTY CONFIG", ID, "CONSTRUCT CODE", NAME, "NAME EXT", LABEL, TIP, "HIDE LABEL", "DATA TYPE", "LOOKUP TYPE", CREATED_BY_ID, "%BASE_USERS", "CREATED AT", "UPDATED AT");
			INSERT INTO "PROPERT.DBF" VALUES
				('C', 11, 'vip', 'Hobby', '', 'Hobby', 'What they like', 0, 1, 'None', 'U1', 'alice', 3600001, 3600001),
				('M', 14, 'lease', 'Court', '', 'Court', 'Where it is heard', 0, 1, 'None', 'U1', 'alice', 3600001, 3600001);
			-- Rows of the names that the note and phone queries return; their staff, creator and subject
			-- columns go by the stand-in names that the readers read.
			CREATE TABLE Notes (rowId, StaffInitialsLength, StaffTeamsUserLength, noteDate, noteTime, contactID, matterID, NoteSubjectLength, memoOrBody,
				dategmtCreated, timeGmtCreated, dateGmtUpdated, timeGmtUpdated);
			INSERT INTO Notes VALUES
				('N1', 'AL', 'alice', 81513, 3600001, 'C1', 'M1', '(Automatic)', 'Called about lease', 81513, 3600001, 81514, 3600001),
				('N2', 'BR', '', 81513, 3600001, 'C2', '', 'Visit', 'Visited office', 81513, 3600001, 81514, 3600001);
			CREATE TABLE Calls (rowId, StaffInitialsLength, assistingstaffinitials, "phone number one", "phone number two", "phone number three", fromPerson, toPerson, fromCompany, toCompany,
				parentPhoneRecord, direction, PhoneConversationSubjectLength, memoBody, callDate, callTime, duration, contactID, matterID, callerPerson_CachedOnly, callerCompany_CachedOnly,
				calledPerson_CachedOnly, calledCompany_CachedOnly, dateGmtCreated, timeGmtCreated, dateGmtUpdated, timeGmtUpdated);
			INSERT INTO Calls VALUES
				('H1', 'AL', '', '555-0200', '', '', 'Cy Dow', 'Ann Lee', '', 'Firm', '1', '', 'Lease question', 'Asked about keys', 81513, 3600001, 60001, 'C1', 'M1', '', '', '', '', 81513, 3600001, 81514, 3600001),
				('H2', 'BR', '', '555-0300', '', '', 'Bob Ray', 'Eve Poe', 'Firm', '', '2', '', 'Hearing date', '', 81513, 3600001, 30001, 'C2', 'M2', '', '', '', '', 81513, 3600001, 81514, 3600001);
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
	/// SQLite's name for the database's own tables, in place of the server schema that the popular
	/// detector looks up on SQL Server.
	/// </summary>
	private sealed class MainSchemaDetector : LegacyDatabasePopularSchemaDetector
	{
		protected override Task<string?> GetValueAsync() => Task.FromResult<string?>("main");
	}

	private static readonly DateTime Day = new(2024, 3, 1, 10, 0, 0);

	private static ImmutableArray<string> List(params string[] Values) => [.. Values];

	/// <summary>
	/// The legacy database with rows in place of the queries whose text is in tables that are not in
	/// this repository (preferences, codes, users, contacts, calendar entries, matters and their
	/// stages, invoices, tasks, postal mail) and of the readers whose columns are (the activities'
	/// custom field columns); the notes (whose staff, creator and subject columns are hidden) and the
	/// phone calls (whose tables are not in this database) are read by their own parsers from
	/// rows of the names that their queries return.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		// The reader's own parser over rows that the test selects.
		private static IAsyncEnumerable<T> Select<T>(string Connection, DatabaseConnectionType Type, string Query, CancellationToken Token)
			=> LegacyParser.ListAsync(Connection, Type, typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token);

		private static readonly ImmutableDictionary<string, string?> NoFields = ImmutableDictionary<string, string?>.Empty;

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows<Legacy.Preference>(new() { Id = 3322, Item = 0, User = "*SYSTEM", Value = @"D:\TM\Docs" }, new() { Id = 3322, Item = 0, User = "someone", Value = @"X:\Wrong" }) },
				{ (Connection, Type, Token) => Rows<Legacy.Code>(
					new() { Id = "VIP", Type = "C", Subject = "Important clients", Description = "" },
					new() { Id = "LEAD", Type = "C", Subject = "Leads", Description = "" },
					new() { Id = "LEASE", Type = "M", Subject = "Leases", Description = "" },
					new() { Id = "FAMILY", Type = "M", Subject = "Family law", Description = "" },
					new() { Id = "MISC", Type = "D", Subject = "Miscellaneous", Description = "Other papers" },
					new() { Id = "CORR", Type = "D", Subject = "Correspondence", Description = "" }) },
				{ (Connection, Type, Token) => Rows<Legacy.User>(
					new() { Id = "U1", FirstName = "Ann", MiddleName = "", LastName = "Lee", UserName = "alice", Email = "ann@firm.test", Primary_Staff_Initials = List("AL"), O_Name01 = 0, Created_At_Local = Day, Updated_At_Local = Day },
					new() { Id = "U2", FirstName = "Cal", MiddleName = "", LastName = "Fox", UserName = "cal", Email = "cal@firm.test", Primary_Staff_Initials = List("CF"), O_Name01 = 1, Created_At_Local = Day, Updated_At_Local = Day }) },
				{ (Connection, Type, Token) => Rows<Legacy.Contact>(
					new() { Id = "C1", IsCompany = false, Display_Number = "100", FullName = "Cy Dow", FirstName = "Cy", MiddleName = "", LastName = "Dow", Title = "", Prefix = "", Suffix = "", Memo = "Prefers mail", Company = "", PcLaw_Contact_Id = "PC1", PcLaw_Contact_ReferenceCode = "PR1", Codes = List("VIP", "LEAD"), CustomValuesByColumn = NoFields, Created_At_Local = Day, Updated_At_Local = Day },
					// No name at all: a company, named by its company field.
					new() { Id = "C2", IsCompany = false, Display_Number = "101", FullName = "", FirstName = "", MiddleName = "", LastName = "", Title = "", Prefix = "", Suffix = "", Memo = "", Company = "Dow Inc", PcLaw_Contact_Id = "PC2", PcLaw_Contact_ReferenceCode = "PR2", Codes = [], CustomValuesByColumn = NoFields, Created_At_Local = Day, Updated_At_Local = Day }) },
				{ (Connection, Type, Token) => Rows<Legacy.CalendarEntry>(
					new() { Id = "P1", ContactId = "C1", MatterId = "M1", Date_Local = Day, Duration = TimeSpan.FromHours(1), Primary_Staff_Initials = List("AL"), Assisting_Staff_Initials = List("BR"), Description = "Hearing", Memo = "Room 4", IsPrivate = false, Codes = [], CustomValuesByColumn = NoFields, Created_At_Local = Day, Updated_At_Local = Day },
					new() { Id = "P2", ContactId = "C2", MatterId = "M2", Date_Local = Day.AddDays(1), Duration = TimeSpan.FromMinutes(30), Primary_Staff_Initials = List("BR"), Assisting_Staff_Initials = [], Description = "Meeting", Memo = "", IsPrivate = true, Codes = [], CustomValuesByColumn = NoFields, Created_At_Local = Day, Updated_At_Local = Day }) },
				{ (Connection, Type, Token) => Rows<Legacy.Matter>(
					new() { Id = "M1", ContactId = "C1", Display_Number = "2024-1", Contact_Display_Number = "100", Client = "Cy Dow", Description = "Lease of the shop", Subject = "Shop lease", Status = "Open", Archived = false, Memo = "Keys held", Primary_Staff_Initials = List("AL"), Created_By_User_UserName = "alice", PcLaw_Matter_Id = "PM1", PcLaw_Matter_ReferenceCode = "PMR1", Codes = List("LEASE"), CustomValuesByColumn = NoFields, Created_At_Local = Day, Updated_At_Local = Day },
					new() { Id = "M2", ContactId = "C2", Display_Number = "2024-2", Contact_Display_Number = "101", Client = "Dow Inc", Description = "", Subject = "Divorce", Status = "Open", Archived = true, Memo = "", Primary_Staff_Initials = List("BR", "ZZ"), Created_By_User_UserName = "nobody", PcLaw_Matter_Id = "PM2", PcLaw_Matter_ReferenceCode = "PMR2", Codes = List("FAMILY"), CustomValuesByColumn = NoFields, Created_At_Local = Day, Updated_At_Local = Day }) },
				{ (Connection, Type, Token) => Rows<Legacy.MatterStage>(new() { Id = "Open", Subject = "Open" }, new() { Id = "Closed", Subject = "Closed" }) },
				{ (Connection, Type, Token) => Rows<Legacy.Invoice>(
					new() { Id = "I1", ContactId = "C1", MatterId = "M1", Type = "", TransactionDate = Day, TransactionNumber = 7, Balance = 100, Paid = 200, Memo = "First bill", PostDate_Local = Day, BilledDate_Local = Day, Created_By_User_UserName = "alice", Created_At_Local = Day, Updated_At_Local = Day },
					new() { Id = "I2", ContactId = "C2", MatterId = "M2", Type = "", TransactionDate = Day, TransactionNumber = 8, Balance = 0, Paid = 2.5m, Memo = "", PostDate_Local = Day, BilledDate_Local = Day, Created_By_User_UserName = "alice", Created_At_Local = Day, Updated_At_Local = Day }) },
				{ (Connection, Type, Token) => Rows<Legacy.TaskEntry>(
					new() { Id = "K1", ContactId = "C1", MatterId = "M1", Date_Due_Local = Day, AssignedTo_Primary_Staff_Initials = List("AL"), Created_By_User_UserName = "alice", Subject = "File lease", Description = "At the registry", IsComplete = true, Archived = false, Codes = [], CustomValuesByColumn = NoFields, Created_At_Local = Day, Updated_At_Local = Day },
					new() { Id = "K2", ContactId = "C2", MatterId = null, Date_Due_Local = Day.AddDays(2), AssignedTo_Primary_Staff_Initials = List("BR"), Created_By_User_UserName = "alice", Subject = "Call back", Description = "", IsComplete = false, Archived = false, Codes = [], CustomValuesByColumn = NoFields, Created_At_Local = Day, Updated_At_Local = Day }) },
				{ (Connection, Type, Token) => Rows<Legacy.PostalMailCommunication>(
					Mail("L1", "C1", "M1", "Lease copy", true), Mail("L2", "C2", "M2", "Court notice", false)) },
				{ (Connection, Type, Token) => Rows<Legacy.Activity>(
					new() { Id = "A1", ContactId = "C1", MatterId = "M1", InvoiceId = "I1", ActivityCategoryReferenceCode = "RES", Bill_Date_Local = Day, Date_Local = Day, Duration_Default = TimeSpan.FromMinutes(90), Duration_NoCharge = TimeSpan.Zero, Duration_NonBillable = TimeSpan.Zero,
						Quantity = 1.5m, Rate = 200, Total = 300, Description = "Drafted lease", Primary_Staff_Initials = List("AL"), BillingType = Legacy.ActivityBillingType.Billable, Type = Legacy.ActivityType.TimeActivity, Archived = false,
						PcLaw_Id = "P1", PcLaw_Contact_Id = "PC1", PcLaw_Contact_ReferenceCode = "PR1", PcLaw_Matter_Id = "PM1", PcLaw_Matter_ReferenceCode = "PMR1", Codes = [], CustomValuesByColumn = NoFields, Created_At_Local = Day, Updated_At_Local = Day },
					// Billed free of charge: its total is nothing, its hours are in the no-charge column.
					new() { Id = "A2", ContactId = "C2", MatterId = "M2", InvoiceId = "I2", ActivityCategoryReferenceCode = "CPY", Bill_Date_Local = null, Date_Local = Day.AddDays(1), Duration_Default = TimeSpan.Zero, Duration_NoCharge = TimeSpan.FromHours(10), Duration_NonBillable = TimeSpan.Zero,
						Quantity = 10, Rate = 0.25m, Total = 2.5m, Description = "Copies", Primary_Staff_Initials = List("BR"), BillingType = Legacy.ActivityBillingType.Billable_Free, Type = Legacy.ActivityType.ExpenseActivity, Archived = false,
						PcLaw_Id = "P2", PcLaw_Contact_Id = "PC2", PcLaw_Contact_ReferenceCode = "PR2", PcLaw_Matter_Id = "PM2", PcLaw_Matter_ReferenceCode = "PMR2", Codes = [], CustomValuesByColumn = NoFields, Created_At_Local = Day, Updated_At_Local = Day }) },
				{ (Connection, Type, Token) => Select<Legacy.Note>(Connection, Type, "SELECT * FROM Notes", Token) },
				{ (Connection, Type, Token) => Select<Legacy.PhoneCommunication>(Connection, Type, "SELECT * FROM Calls", Token) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}

		private static Legacy.PostalMailCommunication Mail(string Id, string Contact, string Matter, string Subject, bool Sent) => new()
		{
			Id = Id, ContactId = Contact, MatterId = Matter, Date_Local = Day, Sent_Local = Sent ? Day : null, Received_Local = Sent ? null : Day.AddDays(1), Subject = Subject, Description = "", Direction_IsSent = Sent,
			From_Name = "Ann Lee", From_Company = "Firm", From_Address_Street1 = "1 Main St", From_Address_Street2 = "", From_Address_City = "Austin", From_Address_Region = "TX", From_Address_PostalCode = "78701", From_Phone1 = "555-0101", From_Phone2 = "",
			To_Name = "Cy Dow", To_Company = "", To_Address_Street1 = "2 Oak Ave", To_Address_Street2 = "", To_Address_City = "Dallas", To_Address_Region = "TX", To_Address_PostalCode = "75201", To_Phone1 = "555-0200", To_Phone2 = "",
			Codes = [], CustomValuesByColumn = NoFields, Created_At_Local = Day, Updated_At_Local = Day,
		};
	}

	[Fact]
	public async Task Extract_EveryKind()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		var Detector = new MainSchemaDetector { Connection = Options.Target_Database };
		// The automatic related-entity query selects from an alias that it never defines, so the
		// matter-to-contact and matter-to-matter links and the custom field values (which wait on
		// the contact links) fail on every server.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException { Message: var Message } && Message.Contains("Metadata.Id"),
			Detector, new Database { Connection = Options.Target_Database, SchemaDetector = Detector });

		using var Context = Store.Connect();
		async Task<List<Frame<T>>> All<T>() where T : Packet, new() => await Context.DbSet<T>().ToListAsync();

		// A staff member and the one user of the same initials are one user; a user whose initials
		// no staff member has is a user of his own.
		Assert.Equal([("S1", "alice", "AL", PacketStatus.Active), ("S2", "", "BR", PacketStatus.Active), ("U2", "cal", "CF", PacketStatus.Archived)],
			(await All<UserPacket>()).Select(x => (x.Id, x.Final.UserName, x.Final.ReferenceCode, x.Final.Status)).Order());
		Assert.Equal([("B55C4453BA2753009758992D0782C71F,S1", 250m), ("B55C4453BA2753009758992D0782C71F,S2", 150m)],
			(await All<RateClassParticipatingEntityPacket>()).Select(x => (x.Id, x.Final.HourlyRate)).Order());

		// A contact with no name is a company named by its company field; its codes make its categories.
		Assert.Equal([("C1", ContactPacketKind.Individual, "Cy Dow"), ("C2", ContactPacketKind.Company, "Dow Inc"), ("INTERNAL", ContactPacketKind.Company, "INTERNAL")],
			(await All<ContactPacket>()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)).Order());
		Assert.Equal([("LEAD", "Leads"), ("VIP", "Important clients")], (await All<ContactCategoryPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("LEAD", "C1"), ("VIP", "C1")], (await All<ContactCategoryParticipatingEntityPacket>()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)).Order());

		// An archived matter is completed; a creator and initials that name no user stay as given.
		Assert.Equal([("EmailAttachments", PacketStatus.Active, "INTERNAL", "", "", ""), ("M1", PacketStatus.Active, "C1", "LEASE", "Open", "S1"), ("M2", PacketStatus.Completed, "C2", "FAMILY", "Open", "nobody")],
			(await All<MatterPacket>()).Select(x => (x.Id, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.MatterStage.Id, x.Final.Created.By.Id)).Order());
		Assert.Equal([("FAMILY", "Family law"), ("LEASE", "Leases")], (await All<PracticeAreaPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal(["Closed", "Open"], (await All<MatterStagePacket>()).Select(x => x.Id).Order());
		Assert.Equal([("M1", "M1"), ("M2", "M2")], (await All<MatterCategoryParticipatingEntityPacket>()).Select(x => (x.Final.MatterCategory.Id, x.Final.Participant.Id)).Order());
		// The billing configuration of a matter names its originating and responsible users (the
		// empty entry of a list is dropped; a configuration of another type names none).
		Assert.Equal([("M1", "S1", CustomFieldDefinitionPacketNames.OriginatingAttorney), ("M1", "S1", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("M1", "S2", CustomFieldDefinitionPacketNames.ResponsibleAttorney),
			("M2", "S1", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("M2", "S2", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("M2", "S2", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("M2", "ZZ", CustomFieldDefinitionPacketNames.ResponsibleAttorney)],
			(await All<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		// A note under a matter goes to the matter, otherwise to its contact; the automatic subject
		// is renamed. The contact's and the matter's memos and the billing notes are notes too.
		var Notes = (await All<NotePacket>()).ToList();
		Assert.Equal([("N1", "Automatic", "Called about lease", "M1", "S1", Day.AddDays(1)), ("N2", "Visit", "Visited office", "C2", "S2", Day.AddDays(1))],
			Notes.Where(x => x.Id.StartsWith('N')).Select(x => (x.Id, x.Final.Subject, x.Final.Description.Text, x.Final.Parent.Id, x.Final.Created.By.Id, x.Final.Updated.At!.Value.DateTime)).Order());
		Assert.Equal(["Billing notes", "Keys held", "Prefers mail"], Notes.Where(x => x.Id.StartsWith('N') == false).Select(x => x.Final.Description.Text).Order());
		// The matter's memo note keeps the same id on every run.
		Assert.Equal(Frame.AggregateId("Memo", "M1"), Notes.Single(x => x.Final.Description.Text == "Keys held").Id);

		// Activities under their matter, invoice, category and user; one billed free costs nothing.
		var Time = Assert.Single(await All<TimeActivityPacket>());
		Assert.Equal(("A1", "M1", "I1", "K1", "S1", 300m), (Time.Id, Time.Final.Parent.Id, Time.Final.ArInvoice.Id, Time.Final.TimeActivityTemplate.Id, Time.Final.User.Id, Time.Final.Total.Override));
		var Expense = Assert.Single(await All<ExpenseActivityPacket>());
		Assert.Equal(("A2", "M2", "I2", "K2", "S2", 0m, 10m), (Expense.Id, Expense.Final.Parent.Id, Expense.Final.ArInvoice.Id, Expense.Final.ExpenseActivityTemplate.Id, Expense.Final.User.Id, Expense.Final.Total.Override, Expense.Final.Unit.Count));
		Assert.Equal(("K1", "Research"), (await All<TimeActivityTemplatePacket>()).Select(x => (x.Id, x.Final.Subject)).Single());
		Assert.Equal(("K2", "Copies"), (await All<ExpenseActivityTemplatePacket>()).Select(x => (x.Id, x.Final.Subject)).Single());
		// An invoice's total is its balance and what was paid.
		Assert.Equal([("I1", "7", 300m, "S1"), ("I2", "8", 2.5m, "S1")], (await All<ArInvoicePacket>()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Total.Override, x.Final.Created.By.Id)).Order());
		Assert.Equal([("I1", "M1"), ("I2", "M2")], (await All<ArInvoiceRelatedEntityPacket>()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)).Order());

		// Calendar entries last their duration, with their contact, matter and users.
		Assert.Equal([("P1", "Hearing", Day.AddHours(1)), ("P2", "Meeting", Day.AddDays(1).AddMinutes(30))],
			(await All<CalendarEntryPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Date.Till!.Value.DateTime)).Order());
		Assert.Equal([("P1", "S1"), ("P1", "S2"), ("P2", "S2")], (await All<CalendarEntryParticipatingEntityPacket>()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("P1", "C1"), ("P1", "M1"), ("P2", "C2"), ("P2", "M2")], (await All<CalendarEntryRelatedEntityPacket>()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)).Order());

		Assert.Equal([("K1", TaskEntryPacketStage.Completed), ("K2", TaskEntryPacketStage.Initialized)], (await All<TaskEntryPacket>()).Select(x => (x.Id, x.Final.Stage)).Order());
		Assert.Equal([("K1", "C1"), ("K1", "M1"), ("K2", "C2")], (await All<TaskEntryRelatedEntityPacket>()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)).Order());
		Assert.Equal([("K1", "S1"), ("K2", "S2")], (await All<TaskEntryAssignedToEntityPacket>()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());

		// E-mails, phone calls and letters, each under its matter.
		Assert.Equal([("E1", CommunicationPacketKind.Email, "M1"), ("E2", CommunicationPacketKind.Email, "M2"), ("H1", CommunicationPacketKind.PhoneCall, "M1"), ("H2", CommunicationPacketKind.PhoneCall, "M2"),
			("L1", CommunicationPacketKind.PostalMail, "M1"), ("L2", CommunicationPacketKind.PostalMail, "M2")],
			(await Task.WhenAll((await All<CommunicationPacket>()).Select(async x => (x.Id, x.Final.Kind, (await All<CommunicationRelatedEntityPacket>()).Single(y => y.Final.Communication.Id == x.Id).Final.RelatedTo.Id)))).Order());
		// A phone call's subject, text, time and the user of its staff initials.
		Assert.Equal([("H1", "Lease question", "Asked about keys", Day, "S1"), ("H2", "Hearing date", "", Day, "S2")], (await All<CommunicationPacket>()).Where(x => x.Final.Kind == CommunicationPacketKind.PhoneCall)
			.Select(x => (x.Id, x.Final.Subject, x.Final.Body.Text, x.Final.Date.From!.Value.DateTime, x.Final.Created.By.Id)).Order());
		Assert.Equal([("E1", "ann@firm.test"), ("E1", "cy@client.test"), ("E1", "dee@client.test"), ("E2", "bob@firm.test"), ("E2", "eve@client.test")],
			(await All<CommunicationParticipatingEmailAddressPacket>()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Email)).Order());
		Assert.Equal(["555-0200", "555-0300"], (await All<CommunicationParticipatingPhoneNumberPacket>()).Select(x => x.Final.Participant.PhoneNumber).Where(x => x?.StartsWith("555") == true).Order());
		// A participant is either a name or a number, never both.
		Assert.All(await All<CommunicationParticipatingPhoneNumberPacket>(), x => Assert.True(string.IsNullOrEmpty(x.Final.Participant.Name) || string.IsNullOrEmpty(x.Final.Participant.PhoneNumber)));
		// A letter's phones are its sender's and its recipient's; its addresses, theirs.
		Assert.Equal([("L1", "555-0101"), ("L1", "555-0200"), ("L2", "555-0101"), ("L2", "555-0200")],
			(await All<PhoneAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Where(x => x.PhoneNumber != "").Order());
		Assert.Equal([("L1", "Austin"), ("L1", "Dallas"), ("L2", "Austin"), ("L2", "Dallas")], (await All<PostalAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.City)).Order());
		// An e-mail attachment is linked under the e-mail's matter.
		Assert.Equal([("E1", "T1,M1"), ("E2", "T2,M2")], (await All<CommunicationRelatedDocumentFilePacket>()).Select(x => (x.Final.Communication.Id, x.Final.DocumentFile.Id[^5..])).Order());

		// Documents whose creator is no user are left out by the document query; a document's
		// category is the first of its codes that is a document code.
		Assert.Equal([("CORR", "Correspondence"), ("MISC", "Miscellaneous")], (await All<DocumentCategoryPacket>()).Select(x => (x.Id, x.Final.Subject)).Order());
		var Files = (await All<DocumentFilePacket>()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("D1", "lease", "pdf", "M1", "MISC"), ("D2", "letter", "docx", "C2", "")],
			Files.Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id, x.Final.DocumentCategory.Id)));
		Assert.Equal([("D1", "D1"), ("D2", "D2")], (await All<DocumentFileVersionPacket>()).Select(x => (x.Id, x.Final.DocumentFile.Id)).Order());

		// The fixed legacy-id fields and their values; each code of the property table makes the
		// fields of its record kind's custom tabs. (The property query joins the users table, whose
		// ID stands beside the property's own ID that the reader reads; here no field finds its
		// property's label.)
		var Values = await All<CustomFieldValuePacket>();
		Assert.Equal(["PC1", "PR1"], Values.Where(x => x.Final.Parent.Id == "C1").Select(x => x.Final.Value).Order());
		Assert.Equal(["100", "PM1", "PMR1"], Values.Where(x => x.Final.Parent.Id == "M1").Select(x => x.Final.Value).Order());
		Assert.Equal(["P1", "PC1", "PM1", "PMR1", "PR1"], Values.Where(x => x.Final.Parent.Id == "A1").Select(x => x.Final.Value).Order());
		var Definitions = await All<CustomFieldDefinitionPacket>();
		Assert.Equal(15, Definitions.Count(x => x.Id.Contains(",Tab") == false));
		Assert.Equal([(MigrationDbContextTables.ContactPacket, "VIP"), (MigrationDbContextTables.MatterPacket, "LEASE")],
			Definitions.Where(x => x.Id.Contains(",Tab")).Select(x => (x.Final.Parent.Type, x.Id.Split(',')[1])).Distinct().Order());
	}
}
