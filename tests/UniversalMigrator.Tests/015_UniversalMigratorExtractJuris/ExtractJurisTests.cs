/*
 * Runs the full extractor against a SQLite file the constructor fills with small tables named as
 * the extractor's queries expect, then checks the stored packets type by type. A subclass of the
 * legacy database adds hand-built contact, meta table, meta field and UDF flag rows to the
 * collection ahead of the base's sources, so no SQL produces them. The options turn every include
 * on, aim the target database at the file and send attachment bytes into a temporary cache folder.
 * Dispose releases the store and clears the SQLite pools so the file can be deleted, then removes
 * the file and the cache.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Juris;
using Legacy = UniversalMigrator.Extract.Juris.Legacy;

namespace UniversalMigrator.Tests.Extract.Juris;

/// <summary>
/// The Juris extractor over a SQLite database the test builds with the tables its queries name
/// (the column names that sit in a text table not in this repository are their own names). The
/// client query joins tables whose columns it names without a table, which SQLite refuses, and the
/// queries of the meta tables, fields and user-defined field flags are in a text table that is not
/// in this repository, so their rows are handed to the database in place of the queries.
/// </summary>
public sealed class ExtractJurisTests : IDisposable
{
	private readonly TestStore Store = new();
	/// <summary>
	/// A unique file per instance; SQLite creates it when the constructor first opens the
	/// connection.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"juris-{Guid.NewGuid():N}.sqlite");
	private readonly string Cache = Directory.CreateTempSubdirectory("juris-cache-").FullName;

	public ExtractJurisTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The tables declare no column types, so values keep the types they are inserted with.
		// Several rows exist only to hit a case checked below: user 8 is not active, rate table
		// OLD is inactive, and matter 100 opens and closes on the same date. Time entry 5 has zero
		// hours to bill, and the ledger row coded X is not a bill.
		Command.CommandText = """
			CREATE TABLE ctuser (Id, Code, FirstName, MiddleName, LastName, Initials, EmailAddress, IsActive, Password, lname, fname);
			INSERT INTO ctuser VALUES (7, 'AL', 'Ann', '', 'Lee', 'AL', 'ann@lee.test', 'Y', 'x', 'Lee', 'Ann'), (8, 'BR', 'Bob', '', 'Ray', 'BR', '', 'N', 'x', 'Ray', 'Bob');
			CREATE TABLE SY00200 (LOCATNID, LOCATDSC);
			INSERT INTO SY00200 VALUES ('NY', 'New York'), ('LA', 'Los Angeles');
			CREATE TABLE SY04300 (INDEXID, DSCRIPTN);
			INSERT INTO SY04300 VALUES ('LIT', 'Litigation'), ('EST', 'Estates');
			CREATE TABLE SY05400 (BILLRATETXID, DESCRIPTN, INACTIVE);
			INSERT INTO SY05400 VALUES ('STD', 'Standard', 'N'), ('OLD', 'Old rates', 'Y');
			CREATE TABLE PM10100 (BILLRATETXID, EMPLOYID, BILLINGRATE);
			INSERT INTO PM10100 VALUES ('STD', '7', 250.5), ('OLD', '8', 100);
			CREATE TABLE Matter (MatterId, ContactID, BillToID, ClientId, MatterCode, MatterDesc, Desclong, NotesCanned, PracticeID, RateClassID, OfficeID,
				StaffLeadID, DateOpen, DateClose, StageID);
			INSERT INTO Matter VALUES (100, 1, 5, 'C1', 'M-100', 'Dow v. Roe', 'Lawsuit', 'Call first', 'LIT', 'STD', 'NY', 'Cy Dow', '2024-01-02', '2024-01-02', 'O'),
				(101, 2, 6, 'C2', 'M-101', 'Poe estate', 'Will', '', 'EST', 'OLD', 'LA', '', '2023-03-01', '2024-02-01', 'C');
			CREATE TABLE BillTo (Id, ContactId, BillingAttorneyId, ResponsibleAttorneyId);
			INSERT INTO BillTo VALUES (5, 1, 7, 0), (6, 1, 8, 7);
			CREATE TABLE PM00201 (MATTNOTE, NOTEINDX, NOTE_200);
			INSERT INTO PM00201 VALUES (100, 'Intake', 'Met the client'), (101, 'Probate', 'Filed the will');
			CREATE TABLE PM00301 (MATTERNUMBER, EMPLOYID, PERCENTAGE);
			INSERT INTO PM00301 VALUES (100, 8, 40), (101, 7, 100);
			CREATE TABLE PM00400 (MATTERNUMBER, CLIENTID, CASHBALANCE);
			INSERT INTO PM00400 VALUES (100, 'TR1', 1500.25), (101, 'TR1', 20);
			CREATE TABLE Bank (Id, BankUniqueId, AccountType, Bank);
			INSERT INTO Bank VALUES (1, 'TR1', 'Trust', 'First Trust'), (2, 'OP1', 'Operating', 'Main Street');
			CREATE TABLE ae ([ae], [Matter], [ENAClientMatter], [Bill], [Batch#], [Record#], [Description], [Units], [UnitPrice], [Total], [dateae], [User#], [Subject]);
			INSERT INTO ae VALUES (1, 100, 'CPY', 9, 1, 1, 'Copies', 10, 0.25, 2.5, '2024-02-01', 7, 'Office'), (2, 101, 'MIL', 10, 1, 2, 'Mileage', 20, 0.5, 10, '2024-02-02', 8, 'Travel'),
				(5, 100, 'CPY', 9, 1, 5, 'Binding', 1, 1, 1, '2024-02-03', 7, 'Office');
			CREATE TABLE xae ([ae], [Matter], [ENAClientMatter], [Bill], [Batch#], [Record#], [Description], [Units], [UnitPrice], [Total], [dateae], [User#]);
			INSERT INTO xae VALUES (3, 100, 'CPY', 0, 2, 3, 'More copies', 4, 0.25, 1, '2024-03-01', 7), (4, 101, 'MIL', 0, 2, 4, 'Parking', 1, 5, 5, '2024-03-02', 8);
			CREATE TABLE TIMEENTRIES (RECORDID, MATTERID, TIMEKEEPERID, BILLRECORDID, ACTIVITYTAG1, ACTIVITYTAG2, BATCHNUM, RECORDNUM, DESCRIPTION, HOURSWORKED, HOURSTOBILL, RATE, TOTAL, WORKDATE, BILLABLE);
			INSERT INTO TIMEENTRIES VALUES (1, 100, 7, 9, 'CPY', 'Office', 1, 1, 'Drafting', 1.5, 1.5, 250, 375, '2024-02-01', 'Y'), (2, 101, 8, 10, '', 'Travel', 1, 2, 'Court', 2, 2, 100, 200, '2024-02-02', 'Y'),
				(3, 100, 7, NULL, 'MIL', '', 2, 3, 'Review', 0.5, 0.5, 250, 125, '2024-03-01', 'N'), (4, 101, 8, NULL, '', '', 2, 4, 'Call', 0.25, 0.25, 100, 25, '2024-03-02', 'Y'),
				(5, 101, 8, NULL, '', '', 2, 5, 'Nothing to bill', 1, 0, 100, 0, '2024-03-03', 'Y');
			CREATE TABLE ATTACHMENTS (RECORDID, TYPEINDI, WORKFILE, BLOBATTACH, NTSCREATEDON);
			INSERT INTO ATTACHMENTS VALUES (1, 1, 'receipt.pdf', CAST('%PDF receipt' AS BLOB), '2024-02-01'), (2, 2, 'notes.txt', CAST('time notes' AS BLOB), '2024-02-02');
			CREATE TABLE contacts (cm_contact_number, c_number, cm_nickname, em_phone, em_fax, em_email, em_companyname_combined, em_firstname_lastname_combined, em_address_oneline, c_city, c_state, c_zip, c_country);
			INSERT INTO contacts VALUES (11, 1, 'Cy', '555-0101', '', 'cy@dow.test', 'Dow Inc', 'Cy Dow', '1 Main St', 'Austin', 'TX', '78701', 'US'),
				(12, 2, 'Eve', '', '555-0299', '', '', 'Eve Poe', '', 'Dallas', 'TX', '', '');
			CREATE TABLE contact_notes (contact_number, subject, description);
			INSERT INTO contact_notes VALUES (1, 'Call', 'Prefers mornings'), (2, 'Mail', 'Send by post');
			CREATE TABLE xu_expense_templates (reference_code, subject, description);
			INSERT INTO xu_expense_templates VALUES ('CPY', 'Copies', 'Photocopies'), ('MIL', 'Mileage', 'Car travel');
			CREATE TABLE LedgerMAIN (ID, MatterID, LedgerID, LedgerDate, LedgerCodeID, ReceiptAmt, FeeAmt, CostAmt, ExpAmt, SurchargeAmt, Tax1Amt, Tax2Amt, Tax3Amt, InterestAmt, Comment);
			INSERT INTO LedgerMAIN VALUES (1, 100, 9, '2024-02-10', 'B', 0, 375, 2.5, 0, 0, 0, 0, 0, 0, 'Bill 9'), (2, 101, 10, '2024-02-11', 'B', 0, 200, 10, 0, 0, 0, 0, 0, 0, 'Bill 10'),
				(3, 101, 11, '2024-02-12', 'X', 0, 1, 0, 0, 0, 0, 0, 0, 0, 'Not a bill');
			CREATE TABLE LedgerHIST (ID, MatterID, LedgerID, LedgerDate, LedgerCodeID, ReceiptAmt, FeeAmt, CostAmt, ExpAmt, SurchargeAmt, Tax1Amt, Tax2Amt, Tax3Amt, InterestAmt, Comment);
			INSERT INTO LedgerHIST VALUES (1, 100, 9, '2024-02-10', 'B', 0, 375, 2.5, 0, 0, 0, 0, 0, 0, ''), (2, 100, 9, '2024-02-20', 'R', 100, 0, 0, 0, 0, 0, 0, 0, 0, ''),
				(3, 101, 10, '2024-02-11', 'B', 0, 200, 10, 0, 0, 0, 0, 0, 0, '');
			CREATE TABLE matters (matterpointer, UDF1);
			INSERT INTO matters VALUES (100, 'Blue'), (101, '');
			CREATE TABLE text (ReferenceCode, Subject, Description);
			INSERT INTO text VALUES ('T1', 'Greeting', 'Dear client'), ('T2', 'Closing', 'Regards');
			CREATE TABLE vendor (Id, Code, Name, Address, City, Region, PostalCode, Country, Contact, PhoneNumber, FaxNumber, ReferenceNumber);
			INSERT INTO vendor VALUES (1, 'V1', 'Court Reporters', '2 Elm St', 'Austin', 'TX', '78702', 'US', 'Dee', '555-0400', '', 'R-1'),
				(2, 'V2', 'Couriers', '', '', '', '', '', '', '', '555-0499', '');
			CREATE TABLE vendornote (VendorId, Subject, Description);
			INSERT INTO vendornote VALUES (1, 'Terms', 'Net 30'), (2, 'Contact', 'Call ahead');
			""";
		// The whole batch of CREATE and INSERT statements runs in one call.
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections would keep the source file open, so the pools are cleared before it
		// is deleted.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// The matters meta table and the UDF1 field both use MattersTable as their table id, which
	/// ties the field to the matters.
	/// </summary>
	private static readonly Guid MattersTable = new("00000000-0000-0000-0000-00000000000a");
	private static readonly Guid Udf1 = new("00000000-0000-0000-0000-000000000001");
	/// <summary>
	/// The Other field's table id is a fresh Guid, so it belongs to no listed table.
	/// </summary>
	private static readonly Guid Other = new("00000000-0000-0000-0000-000000000002");

	/// <summary>
	/// Supplies fixed rows for the sources whose queries are not runnable here and keeps the base's
	/// sources for everything else.
	/// </summary>
	private sealed class Database : Legacy.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			// Each delegate ignores its connection, type and token and yields the same rows on
			// every call.
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[]
				{
					new Legacy.Contact { Id = 1, Code = "C1", Name = "Dow, Cy", ReferralSource = "Website", PrimaryPointOfContact_Name = "", PhoneNumber = "555-0100", FaxNumber = "", Created_At_Local = new(2023, 5, 1) },
					new Legacy.Contact { Id = 2, Code = "C2", Name = "Poe, Eve", ReferralSource = "", PrimaryPointOfContact_Name = "Eve Poe", PhoneNumber = "", FaxNumber = "555-0200", Created_At_Local = new(2023, 6, 1) },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[]
				{
					new Legacy.MetaTable { Id = MattersTable, Name = Legacy.MetaTableNames.Matters, DisplayName = "Matters", Description = "" },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[]
				{
					new Legacy.MetaField { Id = Udf1, MetaTableId = MattersTable, DisplayOrder = 1, Name = "UDF1", Subject = "Colour", Description = "The file colour" },
					new Legacy.MetaField { Id = Other, MetaTableId = Guid.NewGuid(), DisplayOrder = 2, Name = "UDF2", Subject = "Elsewhere", Description = "" },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[]
				{
					new Legacy.MetaFieldIsUdf { Id = Udf1, MetaFieldId = Udf1, UdfName = "UDF1" },
					new Legacy.MetaFieldIsUdf { Id = Other, MetaFieldId = Other, UdfName = "UDF2" },
				}.ToAsyncEnumerable() },
			};
			// These four sources sit first in the collection, with the base's sources after them.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	/// <summary>
	/// This is a property, so every read builds a new options object; the run below reads it twice
	/// and gets two equal objects.
	/// </summary>
	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	});

	[Fact]
	public async Task Extract_UsersClientsMattersAndBalances()
	{
		// The database reads from the same target settings as the options.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Loads every frame of one packet type sorted by Id ordinally. So "100" sorts before "2",
		// and "2" before "Vendor,1"; the expected lists below follow this order.
		async Task<List<Frame<T>>> Rows<T>() where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).OrderBy(x => x.Id, StringComparer.Ordinal)];
		// The user whose IsActive is 'N' comes out inactive.
		Assert.Equal([("7", "Lee", PacketStatus.Active), ("8", "Ray", PacketStatus.Inactive)], (await Rows<UserPacket>()).Select(x => (x.Id, x.Final.LastName, x.Final.Status)));
		// Office ids are the location codes prefixed with "Office,".
		Assert.Equal([("Office,LA", "Los Angeles"), ("Office,NY", "New York")], (await Rows<OfficePacket>()).Select(x => (x.Id, x.Final.Subject)));
		Assert.Equal([("EST", "Estates"), ("LIT", "Litigation")], (await Rows<PracticeAreaPacket>()).Select(x => (x.Id, x.Final.Subject)));
		// A rate table flagged inactive is inactive; each user's rate in it is kept.
		Assert.Equal([("OLD", PacketStatus.Inactive), ("STD", PacketStatus.Active)], (await Rows<RateClassPacket>()).Select(x => (x.Id, x.Final.Status)));
		// Each rate row links a rate table to the user in EMPLOYID with its rate, for example STD
		// to user 7 at 250.5.
		Assert.Equal([("OLD", "8", 100m), ("STD", "7", 250.5m)], (await Rows<RateClassParticipatingEntityPacket>()).Select(x => (x.Final.RateClass.Id, x.Final.Participant.Id, x.Final.HourlyRate)).Order());
		Assert.Equal([("T1", "Dear client"), ("T2", "Regards")], (await Rows<TextSnippetPacket>()).Select(x => (x.Final.ReferenceCode, x.Final.Description)));

		// Clients split their last-first names and are in the client category; vendors are
		// contacts in the vendor category. Phones, addresses and notes come from each source.
		Assert.Equal([("1", "Cy", "Dow"), ("2", "Eve", "Poe"), ("Vendor,1", "Court", "Reporters"), ("Vendor,2", "Couriers", "")],
			(await Rows<ContactPacket>()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)));
		// Clients and vendors land in different category ids, and vendor ids carry a "Vendor,"
		// prefix that keeps them apart from client ids.
		Assert.Equal([("ContactCategory,Client", "1"), ("ContactCategory,Client", "2"), ("ContactCategory,Vendor", "Vendor,1"), ("ContactCategory,Vendor", "Vendor,2")],
			(await Rows<ContactCategoryParticipatingEntityPacket>()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)).Order());
		// Each client gets the phone or fax from its legacy row plus the one from the contacts
		// table, and fax-only numbers still appear as phone numbers. Each vendor gives one number,
		// from its phone or its fax.
		Assert.Equal([("1", "555-0100"), ("1", "555-0101"), ("2", "555-0200"), ("2", "555-0299"), ("Vendor,1", "555-0400"), ("Vendor,2", "555-0499")], (await Rows<PhoneAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		// Contact 2 has a city but an empty street, zip and country, and vendor 2 has no address
		// fields at all; neither gets a postal address.
		Assert.Equal([("1", "Austin"), ("Vendor,1", "Austin")], (await Rows<PostalAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.City)).Order());
		// Contact 2's email is empty and yields none.
		Assert.Equal([("1", "cy@dow.test")], (await Rows<EmailAddressPacket>()).Select(x => (x.Final.Parent.Id, x.Final.Value)));
		// Matter notes come from PM00201 keyed by MATTNOTE, which is why matters 100 and 101
		// appear among the note parents.
		Assert.Equal([("1", "Call"), ("100", "Intake"), ("101", "Probate"), ("2", "Mail"), ("Vendor,1", "Terms"), ("Vendor,2", "Contact")], (await Rows<NotePacket>()).Select(x => (x.Final.Parent.Id, x.Final.Subject)).Order());
		// The referral source and contact person are custom field values, as are the matters'
		// notes, lead and user-defined field (a flag whose field is not the matters' is passed
		// over; an empty value gives none).
		Assert.Equal([("1", "Referral_Source", "Website"), ("100", "PrimaryPointOfContact_Name", "Cy Dow"), ("100", "Special_Note", "Call first"), ("100", "UDF1", "Blue"), ("2", "PrimaryPointOfContact_Name", "Eve Poe")],
			(await Rows<CustomFieldValuePacket>()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id.Split(',')[1], x.Final.Value)).Order());
		// The UDF1 definition takes its subject from the meta field row and is a single text line.
		Assert.Equal(("Colour", CustomFieldDefinitionPacketKind.TextLine), (await Rows<CustomFieldDefinitionPacket>()).Where(x => x.Id.EndsWith("UDF1")).Select(x => (x.Final.Subject, x.Final.Kind)).Single());

		// An open matter opened and closed the same day has no closing date; the bill-to
		// attorneys, another bill-to contact and the originating attorney (with a share) take
		// part, and each matter sits in its office.
		Assert.Equal([("100", PacketStatus.Active, "1", "LIT", (DateTimeOffset?)null), ("101", PacketStatus.Archived, "2", "EST", new DateTimeOffset(2024, 2, 1, 0, 0, 0, TimeSpan.Zero))],
			(await Rows<MatterPacket>()).Select(x => (x.Id, x.Final.Status, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.Date_Closed)));
		// Matter 101's bill-to row 6 names contact 1, which is not the matter's client contact 2,
		// so contact 1 joins as billing recipient. The percentages come from PM00301: 40 for user
		// 8 on matter 100 and 100 for user 7 on matter 101. Rows are ordered by matter id and then
		// by role ordinally.
		Assert.Equal([("100", "7", CustomFieldDefinitionPacketNames.BillingAttorney, (decimal?)null), ("100", "8", CustomFieldDefinitionPacketNames.OriginatingAttorney, 40m), ("100", "7", CustomFieldDefinitionPacketNames.ResponsibleAttorney, null),
			("101", "8", CustomFieldDefinitionPacketNames.BillingAttorney, null), ("101", "1", CustomFieldDefinitionPacketNames.BillingRecipient, null), ("101", "7", CustomFieldDefinitionPacketNames.OriginatingAttorney, 100m), ("101", "7", CustomFieldDefinitionPacketNames.ResponsibleAttorney, null)],
			(await Rows<MatterParticipatingEntityPacket>()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role, x.Final.Percentage)).OrderBy(x => x.Item1).ThenBy(x => x.Role, StringComparer.Ordinal));
		// Each matter joins the office named by its OfficeID.
		Assert.Equal([("Office,LA", "101"), ("Office,NY", "100")], (await Rows<OfficeParticipatingEntityPacket>()).Select(x => (x.Final.Office.Id, x.Final.Participant.Id)).Order());

		// Billed time and expenses carry their matter's bill; an entry with no hours to bill is
		// passed over. Each bill is an invoice of its matter, its total the bill's and its
		// outstanding amount that of its history.
		var Times = await Rows<TimeActivityPacket>();
		// A billed entry's invoice id is matter id and bill id joined by '|'; for example time
		// record 1 on matter 100 with bill 9 gives "100|9". The '|' test therefore splits billed
		// entries from unbilled ones.
		Assert.Equal([("100", "7", "100|9", 375m), ("101", "8", "101|10", 200m)], Times.Where(x => x.Final.ArInvoice.Id.Contains('|')).Select(x => (x.Final.Parent.Id, x.Final.User.Id, x.Final.ArInvoice.Id, x.Final.Total.Override)));
		// Records 3 and 4 have no bill and keep their totals of 125 and 25. Record 5 has no hours
		// to bill and is missing.
		Assert.Equal([("100", "7", 125m), ("101", "8", 25m)], Times.Where(x => !x.Final.ArInvoice.Id.Contains('|')).Select(x => (x.Final.Parent.Id, x.Final.User.Id, x.Final.Total.Override)));
		var Expenses = await Rows<ExpenseActivityPacket>();
		// Rows of the ae table carry their bill, so entries 1 and 5 both land on "100|9" with
		// totals 2.5 and 1.
		Assert.Equal([("100", "CPY", "100|9", 2.5m), ("100", "CPY", "100|9", 1m), ("101", "MIL", "101|10", 10m)], Expenses.Where(x => x.Final.ArInvoice.Id.Contains('|')).Select(x => (x.Final.Parent.Id, x.Final.ExpenseActivityTemplate.Id, x.Final.ArInvoice.Id, x.Final.Total.Override)));
		// Rows of the xae table have bill 0 and are unbilled.
		Assert.Equal([("100", "CPY", 1m), ("101", "MIL", 5m)], Expenses.Where(x => !x.Final.ArInvoice.Id.Contains('|')).Select(x => (x.Final.Parent.Id, x.Final.ExpenseActivityTemplate.Id, x.Final.Total.Override)));
		Assert.Equal([("CPY", "Copies"), ("MIL", "Mileage")], (await Rows<ExpenseActivityTemplatePacket>()).Select(x => (x.Id, x.Final.Subject)));
		// A code with two expense descriptions gives one tag.
		Assert.Equal([("ActivityTag1,CPY", "Copies"), ("ActivityTag1,MIL", "Mileage"), ("ActivityTag2,Office", "Office"), ("ActivityTag2,Travel", "Travel")], (await Rows<ActivityTagPacket>()).Select(x => (x.Id, x.Final.Subject)));
		// Each tag is linked to at least one entry.
		Assert.Equal(["ActivityTag1,CPY", "ActivityTag1,MIL", "ActivityTag2,Office", "ActivityTag2,Travel"], (await Rows<ActivityTagRelatedEntityPacket>()).Select(x => x.Final.ActivityTag.Id).Order());
		// Zip pairs invoices and related entities by position, which works only because both lists
		// are sorted by the same ids. Bill 9's total is fee 375 plus cost 2.5, or 377.5; bill 10's
		// is 200 plus 10, or 210. Ledger 11, coded X, makes no invoice.
		Assert.Equal([("100|9", "Bill 9", 377.5m, "100"), ("101|10", "Bill 10", 210m, "101")],
			(await Rows<ArInvoicePacket>()).Zip(await Rows<ArInvoiceRelatedEntityPacket>(), (x, y) => (x.Id, x.Final.ReferenceCode, x.Final.Total.Override, y.Final.RelatedTo.Id)));

		// Attachments are documents with their stored bytes.
		Assert.Equal([("1", "%PDF receipt"), ("2", "time notes")], (await Rows<DocumentFileVersionPacket>()).Select(x => (x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath))));
		// Document file ids are the attachment RECORDIDs, and each version's content is a file in
		// the cache folder that the assertion above reads back.
		Assert.Equal(["1", "2"], (await Rows<DocumentFilePacket>()).Select(x => x.Id));

		// The trust balances stand in the trust account that the bank account agent writes.
		Assert.Equal([("OP1", "Main Street", "GenericBankAccountGeneralSpaceOperatingKind"), ("TR1", "First Trust", "GenericBankAccountSpaceTrustKind")], (await Rows<GlBankAccountPacket>()).Select(x => (x.Id, x.Final.Subject, x.Final.Kind)));
		// The balances come from PM00400's CASHBALANCE, each placed on its matter in bank account
		// TR1. The tuples sort by amount first, so 20 precedes 1500.25.
		Assert.Equal([(20m, "TR1", "101"), (1500.25m, "TR1", "100")], (await Rows<GlActivityPacket>()).Select(x => (x.Final.Amount, x.Final.GlBankAccount.Id, x.Final.Parent.Id)).Order());
	}
}
