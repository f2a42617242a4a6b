/*
 * Runs the extractor end to end against a temporary SQLite file and checks the packets written to
 * the test store. The constructor builds the file with the source tables and rows. The nested
 * Database supplies some sources as fixed records and others as SQLite reads through the records'
 * parsers, then appends the base's sources. The single test runs the engine once and reads each
 * packet table back sorted by id. Most assertions trace how source ids become packet ids: a user
 * keeps its number, a staff member becomes its id and name type joined by a comma, and an invoice
 * becomes its matter reference and invoice number.
 */
using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Extract.Winvantage.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Winvantage;
using Matter = UniversalMigrator.Extract.Winvantage.Legacy.Matter;

namespace UniversalMigrator.Tests.Extract.Winvantage;

/// <summary>
/// The Winvantage extractor over a SQLite database the test builds with the tables its queries
/// name. The user, staff and matter queries are in a text table that is not in this repository,
/// so their records are handed in. The contact category, contact id, bank account, ledger category
/// and invoice queries name the SQL Server database through a three-part table name that no local
/// database reads, so their own select lists run over SQLite through the records' own parsers.
/// </summary>
public sealed class ExtractWinvantageTests : IDisposable
{
	private readonly TestStore Store = new();
	/// <summary>
	/// A new file name per test instance keeps parallel runs apart; the file sits in the temp
	/// folder and Dispose removes it.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"winvantage-{Guid.NewGuid():N}.sqlite");

	public ExtractWinvantageTests()
	{
		// Opening the connection creates the file, and all tables and rows then go in through one
		// multi-statement command.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// SQLite accepts the untyped columns. The rows are shaped for the assertions: activity 2
		// and calendar entry 41 have no matter, name id 3 appears as a user and related user,
		// TBLMPILog repeats CLIENT so that DISTINCT matters, and TBLName holds a SPHERE row the
		// contact id query leaves out.
		Command.CommandText = """
			CREATE TABLE ActivityTime (ActivityTimeID, MatterID, ClientID, StaffID, UserID, InvoiceNumber, Date, Description, ActivityType, WIPType, WIPSubType, Duration, HourlyRate, Total_Override, CheckNumber, Date_Entered);
			INSERT INTO ActivityTime VALUES (1, 'M-100', '11', 'ann', 'ann', 100, '2024-02-01', 'Drafting', 'T', 'LIT', 'DRAFT', 1.5, 200, 300, 0, '2024-02-02'),
				(2, '', '12', '3', '3', 0, '2024-02-03', 'Call', 'T', 'EST', '', 0.5, 100, 50, 0, '2024-02-03');
			CREATE TABLE WV_CALENDARCAT (CALENDAR_CATEGORY_ID, REF_CODE, SUBJECT);
			INSERT INTO WV_CALENDARCAT VALUES (5, 'CRT', 'Court'), (6, 'MTG', 'Meeting');
			CREATE TABLE WV_CALENDARENT (CALENDAR_ENT_ID, DATE_DATEFROM, TIME_DATEFROM, TIME_DATEFROM2, MATTER_ID, CLIENT_ID, CALENDAR_CATEGORY, DATE_COMPLETED, SUBJECT, DESCRIPTION, IMPORTANCE, LOCATION,
				RELATED_USER_01, RELATED_USER_02, RELATED_USER_03, RELATED_USER_04, RELATED_USER_05, RELATED_USER_06, RELATED_USER_07, RELATED_USER_08, RELATED_USER_09, RELATED_USER_10, RELATED_USER_11, RELATED_USER_12, RELATED_USER_13, CREATE_DATETIME);
			INSERT INTO WV_CALENDARENT VALUES (40, '2024-03-01', '09:00', 2, 'M-100', '11', 'CRT', NULL, 'Hearing', 'Motion', 1, 'Room 4', 'ann', '3', 'ann', '', '', '', '', '', '', '', '', '', '', '2024-02-20'),
				(41, '2024-03-02', '14:00', 1, '', '12', 'MTG', NULL, 'Intake', '', 0, '', 'bob', '', '', '', '', '', '', '', '', '', '', '', '', '2024-02-21');
			CREATE TABLE tblName_nm (Name_Add_nm, LastChange_nm, Active_Inactive, OK_Contact_nm, ReferenceCode, Category, Category_Sub, FirstName, LastName, MiddleInit, AddressBlock_Bill, AddressBlock_Mail,
				ContactStreet_1, ContactStreet_2, ContactStreet_3, ContactStreet_4, ContactCity, ContactState, ContactZip, MailStreet_1, MailStreet_2, MailStreet_3, MailStreet_4, MailCity, MailState, MailZip,
				LegalNameDetails_nm, SortName, Attention, EMail, URL, Phone_Fax, Phone_Cell, Phone_Home, Phone, Phone_nm, Phone_3, Phone_4, Phone_5, Phone_6, Country, JobContact, Salutation, Company, Title,
				h_AddressBlock_Bill, h_AddressBlock_Mail, SpouseName, SpouseSSN, SpouseDOB, Designation_nm, FullName_1, FullName_2, Prefix, DOB, SSN_nm, ReferalSource, NickName, LegalName, MaritalStatus,
				Gender, SSN, Suffix, Notes, DriversLicense, Memo);
			INSERT INTO tblName_nm VALUES (11, NULL, 'Active', 1, 'C1', 'CLIENT', '', 'Cy', 'Dow', 'J', '', '', '1 Main St', '', '', '', 'Austin', 'TX', '78701', '', '', '', '', '', '', '', '', 'Dow', '', 'cy@dow.test',
				'https://dow.test', '555-0102', '', '', '555-0101', '', '', '', '', '', 'US', '', 'Mr', 'Dow Inc', 'CEO', '', '', 'Di Dow', '', '1980-05-06', '', 'Cy Dow', '', '', '', '', 'Website', 'Cyd', '',
				'Married', 'M', '', '', '', 'D-1', 'Likes mornings'),
				(12, NULL, 'Inactive', 1, 'C2', 'VENDOR', '', '', '', '', 'PO Box 9', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '555-0201', '', '', '', '', '', '', '', '', '', '',
				'', '', '', '', '', '', 'Poe Couriers', 'Couriers', '', '', '', '', '', '', '', '', '', '', '', '', '');
			CREATE TABLE Matter_ClaimNumbers (Id, Matter_Id, ClaimNumber);
			INSERT INTO Matter_ClaimNumbers VALUES ('CL1', 'M-100', 'CLM-1'), ('CL2', 'M-101', 'CLM-2');
			CREATE TABLE Matters (Stage);
			INSERT INTO Matters VALUES ('Open'), ('Closed'), ('Open'), ('');
			CREATE TABLE Matter_File_Numbers (Id, Matter_Id, FileNumber, Location, Box, Comment);
			INSERT INTO Matter_File_Numbers VALUES ('F1', 'M-100', 'F-12', 'Basement', '7', 'Fragile'), ('F2', 'M-101', 'F-13', 'Attic', '', '');
			CREATE TABLE Practice_Areas (Name);
			INSERT INTO Practice_Areas VALUES ('Litigation'), ('Estates'), ('LITIGATION');
			CREATE TABLE Matter_Rate_Classes (Id, Matter_Id, User_Id, IsActive, Rate, RateClassDescription, CreateTimestamp);
			INSERT INTO Matter_Rate_Classes VALUES (1, 'M-100', 'ann', 1, 250, 'Partner', '2024-01-01'), (2, 'M-101', '3', 0, 150, 'Associate', '2024-01-02');
			CREATE TABLE TBLName (Name_Id, Name_Type);
			INSERT INTO TBLName VALUES ('3', 'STAFF'), ('11', 'Client'), ('12', 'CLIENT'), ('9', 'SPHERE');
			CREATE TABLE TBLMPILog (Complaint_Name_Id);
			INSERT INTO TBLMPILog VALUES ('VENDOR'), ('CLIENT'), ('CLIENT');
			CREATE TABLE TBLBank_Fund (Bank_Id, Bank_Fund_Id, Credit_Type, Bank_Fund_Desc);
			INSERT INTO TBLBank_Fund VALUES (1, 'OP', 'Operating', 'Main Street'), (2, 'TR', 'Trust', 'First Trust');
			CREATE TABLE TBLREC_CATEGORY (RCat_Id, Blocked, FinCategory_Id, Description);
			INSERT INTO TBLREC_CATEGORY VALUES (7, 1, 'FEE', 'Fees'), (8, 0, 'CST', 'Costs');
			CREATE TABLE TBLInvoice (Matref, InvoiceNumber, InvoiceDate, OutstandingBalance, InvoiceAmount);
			INSERT INTO TBLInvoice VALUES ('M-100', '100', '2024-03-01', 50, 250), ('M-101', '101', '2024-03-02', 0, 80);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections can keep the file open, so the pools are cleared first or the delete
		// could fail.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Wraps fixed records as an async sequence; the invokers using it ignore the connection,
		/// type and token.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		// The record's own parser over the select list of its query, without the three-part table name.
		private static IAsyncEnumerable<T> Select<T>(string Connection, DatabaseConnectionType Type, string Query, CancellationToken Token)
			=> LegacyParser.ListAsync(Connection, Type, typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token);

		protected override LegacyDatabaseInvokers GetSources()
		{
			// Each invoker receives a connection, connection type and cancellation token. The
			// fixed ones ignore all three, while the Select ones pass them on with a query whose
			// aliases give the column names the parser reads, such as Bank_Id read as Id.
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(new User { Id = 1, UserName = "ann", ReferenceCode = "ANN", ComputerName = "", IsActive = true }, new User { Id = 2, UserName = "bob", ReferenceCode = "BOB", ComputerName = "", IsActive = false }) },
				// Staff carry the type 4 under which the agents link a staff member found by its name
				// id among the STAFF rows of the contact id lookup.
				{ (_, _, _) => Rows(new Staff { Id = 3, Enabled = true, ReferenceCode = "KIM", NameType = "4", FullName = "Kim Lo", UserName = "KIM", Email = "kim@firm.test", Phone = "555-0300" },
					new Staff { Id = 4, Enabled = false, ReferenceCode = "LEO", NameType = "4", FullName = "Leo Ng", UserName = "LEO", Email = "", Phone = "" }) },
				// A contact's name id is its lookup key and, read as a number, the contact it finds.
				{ (c, t, k) => Select<ContactIdLookUp>(c, t, "SELECT DISTINCT Name_Id AS ID, Name_Type AS NameType FROM TBLName WHERE Name_Type<>'SPHERE'", k) },
				{ (c, t, k) => Select<ContactCategory>(c, t, "SELECT DISTINCT Complaint_Name_Id AS Cat_Code FROM TBLMPILog ORDER BY Cat_Code", k) },
				{ (c, t, k) => Select<GlBankAccount>(c, t, "SELECT Bank_Id AS Id, Bank_Fund_Id AS BankAccount_Id, Credit_Type AS Credit_Type, Bank_Fund_Desc AS Description FROM TBLBank_Fund", k) },
				{ (c, t, k) => Select<GLCategory>(c, t, "SELECT RCat_Id AS Id, Blocked AS Blocked, FinCategory_Id AS FinCategory_Id, Description AS Description FROM TBLREC_CATEGORY", k) },
				{ (c, t, k) => Select<Invoice>(c, t, "SELECT Matref, InvoiceNumber, InvoiceDate, OutstandingBalance, InvoiceAmount FROM TBLInvoice", k) },
				{ (_, _, _) => Rows(Matter(100, "M-100", "11", "Open", "litigation", true, "ann", "3", "Bill monthly", ""), Matter(101, "M-101", "12", "Closed", "estates", false, "3", "", "", "Will kept")) },
			};
			// The base's own sources follow these, and they read the other tables the constructor
			// built, such as ActivityTime and WV_CALENDARENT, whose rows show up in the packets
			// checked below.
			Sources.AddRange(base.GetSources());
			return Sources;
		}

		/// <summary>
		/// Only the fields the test varies are parameters. The rest are fixed, such as the fee type
		/// Hourly behind the two FeeType values asserted later, and empty attorney slots that link
		/// no one.
		/// </summary>
		private static Matter Matter(long Id, string Code, string Client, string Stage, string Area, bool IsActive, string Responsible, string Originating, string MemoBill, string MemoMatter) => new()
		{
			Id = Id, ReferenceCode = Code, Client_Id = Client, MatterStage = Stage, PracticeArea = Area, IsActive = IsActive, Subject = $"Matter {Code}", Description = "",
			DateOpen = new(2024, 1, 2), DateClosed = null, Responsible_Attorney_1 = Responsible, Responsible_Attorney_2 = "", Responsible_Attorney_3 = "", Responsible_Attorney_4 = "",
			Responsible_Attorney_5 = "", Responsible_Attorney_2a = "", Originating_Attorney_1 = Originating, Originating_Attorney_2 = "", Originating_Attorney_3 = "", Memo_Bill = MemoBill,
			Memo_Matter = MemoMatter, CustomField_FeeType = "Hourly", CustomField_DateLastBilled = null, CustomField_DateDue = null, CustomField_DateLastPaid = null, CustomField_DateBillStart = null,
			CustomField_DateBillStop = null, CustomField_CurrentInvoiceNumber = "", CustomField_CurrentInvoiceNumber_2 = "", CustomField_NextInvoiceNumber = "", CustomField_BillFrequency = "",
			CustomField_BillStyle = "", Updated_At = null, Updated_By = "ann",
		};
	}

	[Fact]
	public async Task Extract_UsersContactsMattersAndActivities()
	{
		// The target database is the SQLite file the constructor wrote.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});

		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Tables are sorted by id with ordinal comparison, so 3,4 sorts after 2 whatever the
		// culture. In the user check below, staff member 4 is disabled yet Active, while the
		// inactive user bob is Archived.
		async Task<List<Frame<T>>> Rows<T>() where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).OrderBy(x => x.Id, StringComparer.Ordinal)];
		// Users are kept, a logged-out one archived; staff are users keyed by their id and type.
		Assert.Equal([("1", "ann", PacketStatus.Active), ("2", "bob", PacketStatus.Archived), ("3,4", "KIM", PacketStatus.Active), ("4,4", "LEO", PacketStatus.Active)],
			(await Rows<UserPacket>()).Select(x => (x.Id, x.Final.UserName, x.Final.Status)));
		// Category 7 has Blocked 1 and comes out Archived, while 8 with Blocked 0 stays Active;
		// the reference code is FinCategory_Id.
		Assert.Equal([("7", "FEE", PacketStatus.Archived), ("8", "CST", PacketStatus.Active)], (await Rows<GlCategoryPacket>()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status)));
		// A bank account's id is Bank_Id, its reference code Bank_Fund_Id and its kind
		// Credit_Type.
		Assert.Equal([("1", "OP", "Operating"), ("2", "TR", "Trust")], (await Rows<GlBankAccountPacket>()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Kind)));

		// An active contact is active; one with no first or last name is a company named by its full name.
		Assert.Equal([("11", ContactPacketKind.Person, "Dow", PacketStatus.Active), ("12", ContactPacketKind.Company, "Poe Couriers", PacketStatus.Archived)],
			(await Rows<ContactPacket>()).Select(x => (x.Id, x.Final.Kind, x.Final.Kind == ContactPacketKind.Person ? x.Final.LastName : x.Final.FullName, x.Final.Status)));
		// TBLMPILog lists CLIENT twice, and DISTINCT keeps one of them.
		Assert.Equal(["CLIENT", "VENDOR"], (await Rows<ContactCategoryPacket>()).Select(x => x.Id));
		// Each contact joins the category named in its Category column: 11 joins CLIENT and 12
		// joins VENDOR.
		Assert.Equal([("CLIENT", "11"), ("VENDOR", "12")], (await Rows<ContactCategoryParticipatingEntityPacket>()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)));
		// Contact 11 gets two numbers, 555-0101 from Phone and 555-0102 from Phone_Fax, while
		// empty phone columns add none; the tuples are sorted before comparing.
		Assert.Equal([("11", "555-0101"), ("11", "555-0102"), ("12", "555-0201")], (await Rows<PhoneAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		// Contact 11's street is ContactStreet_1; contact 12 has no street and gets its
		// AddressBlock_Bill, PO Box 9.
		Assert.Equal([("11", "1 Main St"), ("12", "PO Box 9")], (await Rows<PostalAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Street1)));
		// Only contact 11 has an email and a web address, so zipping the two one-row tables gives
		// a single triple.
		Assert.Equal([("11", "cy@dow.test", "https://dow.test")], (await Rows<EmailAddressPacket>()).Zip(await Rows<WebAddressPacket>(), (x, y) => (x.Final.Parent.Id, x.Final.Value, y.Final.Value)));

		// Matters link their client contact, stage, practice area and attorneys; a rate class of their own is assigned to each.
		Assert.Equal([("100", "11", "Open", "litigation", PacketStatus.Active), ("101", "12", "Closed", "estates", PacketStatus.Archived)],
			(await Rows<MatterPacket>()).Select(x => (x.Id, x.Final.ClientContact.Id, x.Final.MatterStage.Id, x.Final.PracticeArea.Id, x.Final.Status)));
		// Each stage appears once, with no empty stage, even though the Matters table repeats Open
		// and holds an empty value.
		Assert.Equal(["Closed", "Open"], (await Rows<MatterStagePacket>()).Select(x => x.Id));
		// The practice area ids are the matters' lower-case values, one each, while Practice_Areas
		// lists Litigation in two cases.
		Assert.Equal(["estates", "litigation"], (await Rows<PracticeAreaPacket>()).Select(x => x.Id));
		// Attorney names resolve the same way activity users do: ann is user 1, and 3 goes through
		// TBLName's STAFF row to staff 3,4. Matter 101's empty originating attorney adds no link.
		Assert.Equal([("100", "1", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("100", "3,4", CustomFieldDefinitionPacketNames.OriginatingAttorney), ("101", "3,4", CustomFieldDefinitionPacketNames.ResponsibleAttorney)],
			(await Rows<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());
		// A note comes from each non-empty memo: matter 100's bill memo, matter 101's matter memo
		// and contact 11's Memo.
		Assert.Equal([("100", "Bill monthly"), ("101", "Will kept"), ("11", "Likes mornings")], (await Rows<NotePacket>()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)));
		// Each matter gets one rate class, whose id is the matter number and whose subject is the
		// matter's reference code, assigned back to that matter.
		Assert.Equal([("100", "100", "M-100"), ("101", "101", "M-101")], (await Rows<RateClassPacket>()).Zip(await Rows<RateClassAssignedToEntityPacket>(), (x, y) => (x.Id, y.Final.AssignedTo.Id, x.Final.Subject)));
		// An inactive rate is kept as deleted.
		Assert.Equal([("100", "1", 250m, PacketStatus.Active), ("101", "3,4", 150m, PacketStatus.Deleted)],
			(await Rows<RateClassParticipatingEntityPacket>()).Select(x => (x.Final.RateClass.Id, x.Final.Participant.Id, x.Final.HourlyRate, x.Final.Status)));
		// Contact 11's gender M is keyed 11,Gender, and claim numbers keep their row ids;
		// Matter_Id M-100 reaches matter 100 through its reference code.
		Assert.Equal([("11,Gender", "11", "M"), ("CL1", "100", "CLM-1"), ("CL2", "101", "CLM-2")],
			(await Rows<CustomFieldValuePacket>()).Where(x => x.Id.StartsWith("CL") || x.Id.EndsWith("Gender")).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Value)));
		// Both matters carry the fixed Hourly fee type from the Matter helper.
		Assert.Equal(["Hourly", "Hourly"], (await Rows<CustomFieldValuePacket>()).Where(x => x.Final.CustomFieldDefinition.Id.EndsWith("FeeType")).Select(x => x.Final.Value));
		// The count pins how many custom field definitions the run creates.
		Assert.Equal(26, (await Rows<CustomFieldDefinitionPacket>()).Count);
		// The description joins labelled lines with newlines and drops empty parts: F2 has no Box
		// line, and neither description shows its Comment.
		Assert.Equal([("F1", "100", "File Number: F-12\nLocation: Basement\nBox: 7"), ("F2", "101", "File Number: F-13\nLocation: Attic")],
			(await Rows<PhysicalDocumentPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Description)));

		// A time entry without a matter (the mistake) stands under its client; staff are found by their name id.
		Assert.Equal([("1", "100", "1", "LIT,DRAFT", "100"), ("2", "12", "3,4", "EST, .", "")],
			(await Rows<TimeActivityPacket>()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id, x.Final.TimeActivityTemplate.Id, x.Final.ArInvoice.Id ?? "")));
		// A template id joins WIPType and WIPSubType with a comma. When the subtype is empty it
		// reads EST, . and its reference code falls back to the type, EST. In the activity check
		// above, invoice number 0 leaves activity 2 with no invoice id.
		Assert.Equal([("EST, .", "EST"), ("LIT,DRAFT", "DRAFT")], (await Rows<TimeActivityTemplatePacket>()).Select(x => (x.Id, x.Final.ReferenceCode)));
		// Invoice ids join Matref and InvoiceNumber; each invoice relates to its matter and keeps
		// its OutstandingBalance as the outstanding override, 50 for M-100 and 0 for M-101.
		Assert.Equal([("M-100,100", "100", 50m), ("M-101,101", "101", 0m)],
			(await Rows<ArInvoicePacket>()).Zip(await Rows<ArInvoiceRelatedEntityPacket>(), (x, y) => (x.Id, y.Final.RelatedTo.Id, x.Final.Outstanding.Override)));

		// Calendar entries end the listed hours after they start; one without a matter has no matter link.
		Assert.Equal([("40", new DateTime(2024, 3, 1, 11, 0, 0)), ("41", new DateTime(2024, 3, 2, 15, 0, 0))], (await Rows<CalendarEntryPacket>()).Select(x => (x.Id, x.Final.Date.Till!.Value.DateTime)));
		// The end times checked just above trace as 09:00 plus a TIME_DATEFROM2 of 2, giving
		// 11:00, and 14:00 plus 1, giving 15:00. Category ids are CALENDAR_CATEGORY_ID, with
		// REF_CODE as the reference code.
		Assert.Equal([("5", "CRT"), ("6", "MTG")], (await Rows<CalendarEntryCategoryPacket>()).Select(x => (x.Id, x.Final.ReferenceCode)));
		// An entry's CALENDAR_CATEGORY holds a reference code, CRT or MTG, which resolves to
		// category 5 or 6.
		Assert.Equal([("40", "5"), ("41", "6")], (await Rows<CalendarEntryCategoryParticipatingEntityPacket>()).Select(x => (x.Final.Participant.Id, x.Final.CalendarEntryCategory.Id)));
		// Entry 40 links ann as user 1, client 11 and staff 3,4, each once even though ann fills
		// two related-user slots. Entry 41 links bob as user 2 and client 12, and empty slots add
		// nothing.
		Assert.Equal([("40", "1"), ("40", "11"), ("40", "3,4"), ("41", "12"), ("41", "2")], (await Rows<CalendarEntryParticipatingEntityPacket>()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)).Order());
		// Only entry 40 has a matter, M-100, so only it relates to matter 100.
		Assert.Equal([("40", "100")], (await Rows<CalendarEntryRelatedEntityPacket>()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));
	}
}
