/*
 * Runs the extractor's full phase list once into a test store and checks the packets it writes.
 * The constructor writes a temporary SQLite file with the tables the extractor reads directly. The
 * nested Database class adds fixed in-memory rows for the other sources ahead of the base class's
 * own sources. Options points the engine's target database at that same file. Extract_Everything
 * reads each packet table back, projects every packet to a pair of ids or names, and compares the
 * sorted lists. Dispose releases the store and the pooled connections before deleting the file.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ZalroRio;
using Legacy = UniversalMigrator.Extract.ZalroRio.Legacy;

namespace UniversalMigrator.Tests.Extract.ZalroRio;

/// <summary>
/// The ZalroRio extractor through its engine's own phase list with every include on, over a SQLite
/// database the test builds with the tables its queries name (users, clients, people, practice
/// areas, bank accounts, calendar entries, time-to-invoice links, matter contacts and roles, task
/// categories, time units). The document, folder, note and status queries name tables in other
/// databases and the task query calls a stored procedure, which SQLite cannot serve; the other
/// queries (matters, invoices, activities, ledger, custom fields, categories, options, attendees)
/// are in text tables that are not in this repository. Their rows are handed to the database in
/// place of the queries.
/// </summary>
public sealed class ExtractZalroRioTests : IDisposable
{
	/// <summary>
	/// Receives everything the engine writes and is read back through Connect; it is disposed first
	/// in Dispose.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A fresh GUID in the name gives each test instance its own database file in the temp folder.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"zalrorio-{Guid.NewGuid():N}.sqlite");

	public ExtractZalroRioTests()
	{
		// Opening creates the file, because Microsoft.Data.Sqlite's default mode creates a missing
		// database.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The columns carry no types, so SQLite stores each value as given. User 7 has IsActive 0
		// and user 8 has 1. User 7's ReferenceCode matches the attorney code of matter 3. The
		// second client has empty phone, e-mail and address fields and NULL hidden columns. The
		// first client's HiddenCol_4 is the value later expected as a custom field. Calendar rows
		// 50 and 51 point at matters 3 and 4.
		Command.CommandText = """
			CREATE TABLE users (Id, ContactId, UserCategoryId, IsActive, IsUser, FullName, ReferenceCode);
			INSERT INTO users VALUES (7, 0, 0, 0, 1, 'Ann Lee', 'AL'), (8, 0, 0, 1, 1, 'Bob Ray', 'BR');
			CREATE TABLE CALENDAR (ID, MATTER_ID, CATEGORY_ID, LOCATION, SUBJECT, DESCRIPTION, DATEFROM, DATETILL, PRIORITY, REMINDER, PRIVATE, ORGANIZER, CREATED_BY_ID, UPDATED_AT);
			INSERT INTO CALENDAR VALUES (50, 3, 0, 'Court', 'Hearing', '', '2024-03-01 09:00:00', '2024-03-01 10:00:00', 0, '2024-03-01 08:00:00', 0, NULL, 7, '2024-02-01'),
				(51, 4, 0, 'Office', 'Meeting', 'Agenda', '2024-03-02 09:00:00', '2024-03-02 09:30:00', 0, NULL, 0, NULL, 8, '2024-02-01');
			CREATE TABLE T_Client (Client_id, Client_pid, Name, Type_int, Phone1, Phone2, Remark, Fax1, Fax2, Cell, Email, Email2, Email3, Email_Default, Social_Skype, Website, Address1_Street, Address1_CEDEX, Address1_City, Address1_Region, Address1_Country, Address1_PostalCode, Address2_Street, Address2_CEDEX, Address2_City, Address2_Country, Address2_Region, Address2_PostalCode, SocietyLegalStatus_id, BankAccount1_Account, BankAccount1_Label, BankAccount1_BIC, BankAccount1_IBAN, BankAccount2_Account, BankAccount2_Label, BankAccount2_BIC, BankAccount2_IBAN, BankAccount3_Account, BankAccount3_Label, BankAccount3_BIC, BankAccount3_IBAN, BankAccount_Foreign_Account, BankAccount_Foreign_Label, HiddenCol_1, HiddenCol_2, HiddenCol_3, HiddenCol_4);
			INSERT INTO T_Client (Client_id, Client_pid, Name, Type_int, Phone1, Email, Address1_Street, Address1_City, Address1_Region, Address1_Country, Address1_PostalCode, HiddenCol_2, HiddenCol_4) VALUES
				(1, 0, 'Cy Dow', 1, '555-0100', 'cy@dow.test', '1 Main St', 'Paris', '', 'FR', '75001', 'RCB-1', 'FR-TVA-1'), (2, 0, 'Acme SA', 2, '', '', '', '', '', '', '', NULL, NULL);
			CREATE TABLE AdrDir (id, ib_archived, contact_type, name1, name2, name_prefix, prfx_tit, name_suffix, institution, memo, remarks_3, remarks_2, remarks_1, birthday, birth_place, language_id, introduction, salutation,
				title_1, title_2, title_3, kz1, kz2, kz3, gegenstand1, gegenstand2, gegenstand3, min_auftragswert, max_auftragswert, tarif_auftraggeber, ls_rabatt_prz);
			INSERT INTO AdrDir (id, ib_archived, contact_type, name1, name2, name_prefix, prfx_tit, name_suffix, memo) VALUES (1, 0, '1', 'Dow', 'Cy', '', '', '', 'Prefers mail'), (2, 1, '2', 'Acme SA', '', '', '', '', '');
			CREATE TABLE myAuaf (id, code, code_1, code_2, code_3, code_4, code_5, code_6, code_7);
			INSERT INTO myAuaf VALUES (1, 'FAM', 'Family', '', '', '', '', '', ''), (2, 'TAX', 'Tax', '', '', '', '', '', '');
			CREATE TABLE BANKACCOUNT (ID, REFERENCE_CODE, SUBJECT, ACCOUNT_NUMBER, ARCHIVED);
			INSERT INTO BANKACCOUNT VALUES (1, 'OP', 'Operating', '001', 0), (2, 'TR', 'Trust', '002', 1);
			CREATE TABLE TIMETOINVOICE (ID, TIME_ENTRY_ID, INVOICE_ID, MATTER_ID, USER_ROLE_ID, ACTIVITY_TIME, rate, amount);
			INSERT INTO TIMETOINVOICE VALUES (1, 1, 1, 3, 0, '01:00:00', 100, 100), (2, 2, 1, 4, 0, '00:30:00', 100, 50);
			CREATE TABLE MatterToTribunal (MatterToTribunal_Id, MatterToTribunal_MatterID, MatterToTribunal_Attorney, MatterToTribunal_Role);
			INSERT INTO MatterToTribunal VALUES (1, 3, 2, 1), (2, 4, 2, 1);
			CREATE TABLE Matrix (Matrix_ID, Matrix_Contact_id, Matrix_Matter_ID, Matrix_Role_ID, Matrix_OrderingID);
			INSERT INTO Matrix VALUES (1, 1, 3, 0, 1), (2, 2, 4, 3, 1), (3, 1, 4, 5, 2);
			CREATE TABLE Matrix_Roles (Role_id, Reference_Code, Role_description);
			INSERT INTO Matrix_Roles VALUES (0, 'CLI', 'Client'), (3, 'OPP', 'Opposing party');
			CREATE TABLE TaskCategory (Id, ReferenceCode, Subjects1, Subjects2, Subjects3, Subjects4, Subjects5, Subjects6, Subjects7);
			INSERT INTO TaskCategory VALUES (1, 'CALL', 'Call', '', '', '', '', '', ''), (2, 'DRAFT', 'Draft', '', '', '', '', '', '');
			CREATE TABLE time_entry_units (Id, coefficient, subject1, subject2, subject3, subject4, subject5, subject6, subject7);
			INSERT INTO time_entry_units VALUES (1, 60, 'Hour', '', '', '', '', '', ''), (2, 1, 'Minute', '', '', '', '', '', '');
			""";
		// One call runs every statement in the script, because Microsoft.Data.Sqlite executes
		// batched statements in order.
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections keep the SQLite file open, so the pools are cleared first; otherwise
		// the delete can fail while a handle is still held.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// Every document is in matter 3 and folder 11, has user 7 as its first sender and lists two
	/// recipients. The recipient field repeats the first list entry. The second call uses category
	/// 21, the e-mail category, with no path. The test expects that document to become both a file
	/// without a version and a mail.
	/// </summary>
	private static Legacy.DocumentFile Document(long Id, long DocumentId, long CategoryId, string? Subject, string? FilePath) => new()
	{
		Id = Id, DocumentId = DocumentId, MatterId = 3, DocumentCategoryId = CategoryId, UserId = 7, StatusId = 1, FolderId = 11, DisplayOrder = 1,
		Date = new(2024, 3, 2), FilePath = FilePath, Receiptients = ["cy@dow.test", "ed@fox.test"], From = null, Subject = Subject, Description = null,
		Note_1 = "Signed copy", Note_2 = null, Created_At = new(2024, 3, 2), Updated_At = new(2024, 3, 2), Created_ById = 7, Updated_ById = null,
		Header = null, Body = "See attached", UserId_Sender_1 = 7, UserId_Sender_2 = null, PersonId_Sender = null, EmailAddress_Sender = "ann@lee.test",
		EmailAddress_Recipient = "cy@dow.test", UserId_Author = null, CustomDocument_Status_Id = 1,
	};

	/// <summary>
	/// A single day shared by tasks, matters, invoices, ledger rows and notes.
	/// </summary>
	private static readonly DateTime Day = new(2024, 3, 2);

	/// <summary>
	/// Each task is assigned to and created by user 7 and falls due three days after Day. The
	/// category and matter arguments are what the task link assertions read back.
	/// </summary>
	private static Legacy.TaskEntry TaskRow(long Id, long Matter, long Category, string Subject) => new()
	{
		Id = Id, Date_Started_At = Day, Date_Due_At = Day.AddDays(3), User_Id = 7, Created_By = 7, Matter_Id = Matter, TaskCategory_Id = Category, Description = "", CompletePercent = 0, Subject = Subject,
		Date_Reminder = null, Priority = Legacy.TaskPriority.Normal, Status = 0, IsPrivate = false, Duration = null, DurationEstimated = null, Date_Completed = null,
	};

	/// <summary>
	/// The attorney code fills both the originating and the responsible attorney. Every matter uses
	/// rate class 1, which gives the two rate-class links asserted later.
	/// </summary>
	private static Legacy.Matter Matter(long Id, string Code, string Description, string Attorney, long Area) => new()
	{
		Id = Id, IsArchived = false, PracticeAreaId = Area, ReferenceCode_1 = Code, ReferenceCode_2 = "", Description = Description, Originating_Attorney_RefCode = Attorney, Resonspible_Attorney_RefCode = Attorney,
		Paralegal_User_RefCode = "", Referred_By_UserId = null, RelatedContact_Role_Id = null, Note = "", NoteAccounting = "", RateClassId = 1, RateClassRate = 100, Date_Opened = DateOnly.FromDateTime(Day), Date_Closed = null,
		Custom_Matter_ArchiveCode = "", Custom_Matter_Title_1 = "", Custom_Matter_Title_2 = "", Custom_Matter_Title_3 = "", Custom_Matter_Area_1 = "", Custom_Matter_Area_2 = "", Custom_Matter_Area_3 = "",
		Custom_Matter_LanguageId = 1, Custom_Matter_BillingMethodId = 1, Custom_Location_Id = 1, Custom_Matter_IsFlatFee = false, Custom_Matter_FlatFeeRate = null,
		Custom_Matter_Recovery_1 = "", Custom_Matter_Recovery_2 = "", Custom_Matter_Recovery_3 = "", Custom_Matter_Recovery_4 = "", Custom_Matter_Recovery_5 = "", Custom_Matter_MaxBudget = 0, Created_At = DateOnly.FromDateTime(Day),
	};

	/// <summary>
	/// Every invoice is of type 1, which the fixed invoice types mark as receivable.
	/// </summary>
	private static Legacy.Invoice Invoice(long Id, string Code, long Matter) => new()
	{
		Id = Id, ReferenceCode = Code, MatterId = Matter, InvoiceTypeId = 1, UserRoleId = 0, Created_By = 7, Description = "Fees", Issued_At = DateOnly.FromDateTime(Day), Date_Due = DateOnly.FromDateTime(Day.AddDays(30)),
		Base_1 = 100, Base_2 = 0, Base_3 = 0, Base_4 = 0, Amount_1 = 20, Amount_2 = 0, Amount_3 = 0, Amount_4 = 0, ExpenseAmount = 5,
	};

	/// <summary>
	/// The invoice id can be null; the transaction type decides whether a row becomes a payment.
	/// </summary>
	private static Legacy.GeneralLedgerTransaction Ledger(long Id, long? Invoice, long Matter, Legacy.BankTransactionType Kind, decimal Amount) => new()
	{
		Id = Id, Date = DateOnly.FromDateTime(Day), Amount = Amount, Subject = "Payment", BankAccountId = 1, InvoiceId = Invoice, CategoryId = 1, MatterId = Matter, TransactionDate = DateOnly.FromDateTime(Day),
		ReferenceCode = $"P-{Id}", Period = "2024", TransactionType = Kind,
	};

	/// <summary>
	/// Supplies, as fixed rows, the sources that SQLite cannot query. The base class's sources are
	/// kept for the tables the constructor created.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Turns a fixed array into the async sequence a source delegate returns.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			// Each delegate ignores its connection, type and token and always returns the same
			// rows.
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(Document(100, 1000, 20, "Letter to Cy", "/docs/letter.docx"), Document(101, 1001, 21, "Re: hearing", null)) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.DocumentFileCategory { Id = 20, IsEmail = false, Subjects = ["Letters", "", "", "", "", "", ""] },
					new Legacy.DocumentFileCategory { Id = 21, IsEmail = true, Subjects = ["Mails", "", "", "", "", "", ""] }) },
				{ (Connection, Type, Token) => Rows(new Legacy.DocumentStatus { Id = 1, Subjects = ["Final", "", "", "", "", "", ""] }, new Legacy.DocumentStatus { Id = 2, Subjects = ["Draft", "", "", "", "", "", ""] }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.DocumentFolder { Id = 10, ParentFolderId = null, MatterId = 3, DocumentTypeId = null, Subject = "Court" },
					new Legacy.DocumentFolder { Id = 11, ParentFolderId = 10, MatterId = 3, DocumentTypeId = null, Subject = "Hearings" }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.DocumentNote { Id = 1, Document_Id = 1000, Description = "Signed", Created_At = Day, Created_ById = 7 },
					new Legacy.DocumentNote { Id = 2, Document_Id = 1001, Description = "Answered", Created_At = Day, Created_ById = 8 }) },
				{ (Connection, Type, Token) => Rows(TaskRow(1, 3, 1, "File motion"), TaskRow(2, 4, 2, "Sign lease")) },
				{ (Connection, Type, Token) => Rows(Matter(3, "M-3", "Dow v. Roe", "AL", 1), Matter(4, "M-4", "Acme lease", "ZZ", 2)) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.MatterNote { Id = 1, Matter_Id = 3, Description = "Called the court", Created_At = Day },
					new Legacy.MatterNote { Id = 2, Matter_Id = 4, Description = "Lease signed", Created_At = Day }) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterRelatedClient { Id = 3, ContactId = 1, RelationShipType_Id = 0 }, new Legacy.MatterRelatedClient { Id = 4, ContactId = 2, RelationShipType_Id = 0 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterRelatedCompany { Id = 1, MatterId = 3, ContactId = 2, DisplayOrder = 1 }, new Legacy.MatterRelatedCompany { Id = 2, MatterId = 4, ContactId = 2, DisplayOrder = 1 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterBillingMethod { Id = 1, Subjects = ["Hourly"] }, new Legacy.MatterBillingMethod { Id = 2, Subjects = ["Flat"] }) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterBillingRates { Id = 1, Subjects = ["Standard"] }, new Legacy.MatterBillingRates { Id = 2, Subjects = ["Reduced"] }) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterLocationOption { Id = 1, Subject = "Paris" }, new Legacy.MatterLocationOption { Id = 2, Subject = "Lyon" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.LanguageOptions { Id = 1, ReferenceCode = "FR", Subjects = ["French"] }, new Legacy.LanguageOptions { Id = 2, ReferenceCode = "EN", Subjects = ["English"] }) },
				{ (Connection, Type, Token) => Rows(new Legacy.MaritalStatusOptions { Id = 1, Subjects = ["Married"] }, new Legacy.MaritalStatusOptions { Id = 2, Subjects = ["Single"] }) },
				{ (Connection, Type, Token) => Rows(new Legacy.ContactCategory { Id = 1, ReferenceCode = "CLI", Subjects = ["Client"] }, new Legacy.ContactCategory { Id = 2, ReferenceCode = "ADV", Subjects = ["Adversary"] }) },
				{ (Connection, Type, Token) => Rows(new Legacy.ClientReferenceCode { Id = 1, Contactd_Id = 1, Custom_ClientReferenceCode = "DOW" }, new Legacy.ClientReferenceCode { Id = 2, Contactd_Id = 2, Custom_ClientReferenceCode = "ACME" }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.CustomFieldDefinition { Id = 1, ReferenceCode = "HOB", DisplayOrder = 1, DataType = Legacy.CustomFieldDataType.String, ParentType = Legacy.CustomFieldParentType.Contact, Subjects = ["Hobby"], Required = false },
					new Legacy.CustomFieldDefinition { Id = 2, ReferenceCode = "FEE", DisplayOrder = 2, DataType = Legacy.CustomFieldDataType.Money, ParentType = Legacy.CustomFieldParentType.Matter, Subjects = ["Fee cap"], Required = true }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.CustomFieldValue { Id = 1, CustomFieldDefinitionId = 1, ContactId = 1, MatterId = null, CaptionId = null, ValueNumeric = null, ValueString = "Chess", ValueDate = null },
					new Legacy.CustomFieldValue { Id = 2, CustomFieldDefinitionId = 2, ContactId = null, MatterId = 3, CaptionId = null, ValueNumeric = 500, ValueString = null, ValueDate = null }) },
				{ (Connection, Type, Token) => Rows(new Legacy.CalendarEntryParticipatingUser { Id = 60, UserId = 7, CalendarEntryId = 50 }, new Legacy.CalendarEntryParticipatingUser { Id = 61, UserId = null, CalendarEntryId = 50 },
					new Legacy.CalendarEntryParticipatingUser { Id = 62, UserId = 8, CalendarEntryId = 51 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.CalendarEntryCategory { Id = 1, ReferenceCode = "AUD", Subjects = ["Hearing"] }, new Legacy.CalendarEntryCategory { Id = 2, ReferenceCode = "RDV", Subjects = ["Meeting"] }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.ActivityTemplateCategory { Id = 1, Category = Legacy.ActivityCategory.Fee, Subjects = ["Fees"] },
					new Legacy.ActivityTemplateCategory { Id = 2, Category = Legacy.ActivityCategory.Cost, Subjects = ["Costs"] }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.ActivityTemplate { Id = 1, CategoryId = 1, IsArchived = false, ReferenceCode = "RES", Unit = "H", DefaultDuration = TimeSpan.FromHours(1), Subjects = ["Research"] },
					new Legacy.ActivityTemplate { Id = 2, CategoryId = 2, IsArchived = true, ReferenceCode = "CPY", Unit = "U", DefaultDuration = TimeSpan.Zero, Subjects = ["Copies"] }) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.ActivityEntry { Id = 1, Date = Day, UserId = 7, MatterId = 3, TemplateId = 1, Description = "Research", Duration = TimeSpan.FromHours(1), Units = 1, Unit_Id = 1, Amount = 100, Non_Billable = false, Rate = 100, IsInvoiced = true },
					new Legacy.ActivityEntry { Id = 2, Date = Day, UserId = 8, MatterId = 4, TemplateId = 2, Description = "Copies", Duration = null, Units = 10, Unit_Id = 2, Amount = 5, Non_Billable = true, Rate = 0.5m, IsInvoiced = false }) },
				{ (Connection, Type, Token) => Rows(Invoice(1, "F-1", 3), Invoice(2, "F-2", 4)) },
				{ (Connection, Type, Token) => Rows(new Legacy.InvoiceType { Id = 1, ReferenceCode = "FAC", Subject = "Invoice", AP_Or_Ar = Legacy.InvoiceTypeOption.AR }, new Legacy.InvoiceType { Id = 2, ReferenceCode = "ACH", Subject = "Purchase", AP_Or_Ar = Legacy.InvoiceTypeOption.AP }) },
				{ (Connection, Type, Token) => Rows(Ledger(1, 1, 3, Legacy.BankTransactionType.AR_InvoicePayment, 100), Ledger(2, null, 4, Legacy.BankTransactionType.ThirdPartyIn, 40)) },
				{ (Connection, Type, Token) => Rows(new Legacy.GeneralLedgerTransactionCategory { Id = 1, IsArchived = false, ReferenceCode = "HON", Subjects = ["Fees"] }, new Legacy.GeneralLedgerTransactionCategory { Id = 2, IsArchived = true, ReferenceCode = "DEB", Subjects = ["Costs"] }) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	/// <summary>
	/// This property builds a new options object on every read. EveryInclude turns every include
	/// on. Language preference 0 selects the first entry of each Subjects array, which is why the
	/// names asserted below are those first entries.
	/// </summary>
	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_LanguagePreference = new() { Value = [0] },
	});

	[Fact]
	public async Task Extract_Everything()
	{
		// The source database is given the same target connection as the engine, so it reads the
		// file the constructor wrote.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });
		using var Context = Store.Connect();
		// Loads every packet of type T, projects each frame to a pair and sorts the pairs, so the
		// comparison does not depend on write order.
		async Task<List<(string, string)>> Links<T>(Func<Frame<T>, (string, string)> Select) where T : Packet, new() => (await Context.DbSet<T>().ToListAsync()).Select(Select).Order().ToList();
		// The expected pairs are sorted too, so each list can be written in any order; duplicates
		// must still match in number.
		static void Same(IEnumerable<(string, string)> Expected, List<(string, string)> Actual) => Assert.Equal(Expected.Order(), Actual);

		// Ann's row is inactive, Bob's active.
		Same([("7", $"Ann {PacketStatus.Inactive}"), ("8", $"Bob {PacketStatus.Destination}")], await Links<UserPacket>(x => (x.Id, $"{x.Final.FirstName} {x.Final.Status}")));
		Same([("1", "Cy Dow"), ("2", "Acme SA")], await Links<ContactPacket>(x => (x.Id, x.Final.FullName)));
		Same([("1", "Client"), ("2", "Adversary")], await Links<ContactCategoryPacket>(x => (x.Id, x.Final.Subject)));
		// Each contact is linked to the category with its own id: contact 1 to category 1 and
		// contact 2 to category 2.
		Same([("1", "1"), ("2", "2")], await Links<ContactCategoryParticipatingEntityPacket>(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)));
		// The second client has no phone, e-mail or address: it gets none.
		Same([("1", "cy@dow.test")], await Links<EmailAddressPacket>(x => (x.Final.Parent.Id, x.Final.Value)));
		Same([("1", "555-0100")], await Links<PhoneAddressPacket>(x => (x.Final.Parent.Id, x.Final.PhoneNumber)));
		Same([("1", "Paris")], await Links<PostalAddressPacket>(x => (x.Final.Parent.Id, x.Final.City)));
		// Practice area names come from the myAuaf rows' code_1 column.
		Same([("1", "Family"), ("2", "Tax")], await Links<PracticeAreaPacket>(x => (x.Id, x.Final.Subject)));

		// A matter's attorneys are found by reference code; the second matter's code is no user's, so
		// it names no attorney. Its related contacts and companies take their roles.
		Same([("3", "1"), ("4", "2")], await Links<MatterPacket>(x => (x.Id, x.Final.PracticeArea.Id)));
		// Matter 3 lists user 7 twice, once for each attorney field set to user 7's reference
		// code, plus contacts 1 and 2. Matter 4's code matches no user, so its only entries are
		// contact 2, twice.
		Same([("3", "7"), ("3", "7"), ("3", "1"), ("3", "2"), ("4", "2"), ("4", "2")], await Links<MatterParticipatingEntityPacket>(x => (x.Final.Matter.Id, x.Final.Participant.Id)));
		// Rate class names come from the fixed billing-rate rows, keyed by their ids.
		Same([("1", "Standard"), ("2", "Reduced")], await Links<RateClassPacket>(x => (x.Id, x.Final.Subject)));
		// Both matters are assigned to rate class 1, which the Matter builder sets.
		Same([("1", "3"), ("1", "4")], await Links<RateClassAssignedToEntityPacket>(x => (x.Final.RateClass.Id, x.Final.AssignedTo.Id)));

		Same([("1", "File motion"), ("2", "Sign lease")], await Links<TaskEntryPacket>(x => (x.Id, x.Final.Subject)));
		Same([("1", "Call"), ("2", "Draft")], await Links<TaskEntryCategoryPacket>(x => (x.Id, x.Final.Subject)));
		// Each pair is written participant first, then category.
		Same([("1", "1"), ("2", "2")], await Links<TaskEntryCategoryParticipatingEntityPacket>(x => (x.Final.Participant.Id, x.Final.TaskEntryCategory.Id)));
		// A task is related to the matter passed to TaskRow.
		Same([("1", "3"), ("2", "4")], await Links<TaskEntryRelatedEntityPacket>(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
		// Both tasks are assigned to user 7, the User_Id set by TaskRow.
		Same([("1", "7"), ("2", "7")], await Links<TaskEntryAssignedToEntityPacket>(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)));

		// A calendar entry's attendee row without a user makes nothing.
		Same([("50", "Hearing"), ("51", "Meeting")], await Links<CalendarEntryPacket>(x => (x.Id, x.Final.Subject)));
		// Both calendar rows have CATEGORY_ID 0, so these names come only from the fixed calendar
		// category rows.
		Same([("1", "Hearing"), ("2", "Meeting")], await Links<CalendarEntryCategoryPacket>(x => (x.Id, x.Final.Subject)));
		// Attendee row 61 has a null user and produces nothing. Rows 60 and 62 each produce one
		// link, to users 7 and 8.
		Same([("50", "7"), ("51", "8")], await Links<CalendarEntryParticipatingEntityPacket>(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)));
		// Each entry is related to the matter in its MATTER_ID column.
		Same([("50", "3"), ("51", "4")], await Links<CalendarEntryRelatedEntityPacket>(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));

		// Both documents are files under the document number, in their folder path and matter; the
		// stored one has a version, and the status is a custom field value in the chosen language.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// The first file takes its name from the subject and its extension, "docx", from its path.
		// The second has no path, so its extension is empty, and its category is the aggregate id
		// built from the two strings instead of 21. Both files belong to matter 3.
		Assert.Equal([("1000", "Letter to Cy", "docx", "20", "3"), ("1001", "Re: hearing", "", Frame.AggregateId("Email", "Courriels"), "3")],
			Files.Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.DocumentCategory.Id, x.Final.Parent.Id)));
		// Folder 11's parent is folder 10, so the path joins the parent's subject and then the
		// child's.
		Assert.All(Files, x => Assert.Equal(FolderNames.JoinFolderName(["Court", "Hearings"]), x.Final.Folder.RelativePath));
		Same([("10", "3"), ("11", "3")], await Links<DocumentFolderPacket>(x => (x.Id, x.Final.Parent.Id)));
		// The aggregate category appears alongside the two fixed categories, 20 and 21.
		Same([("20", "Letters"), ("21", "Mails"), (Frame.AggregateId("Email", "Courriels"), "Courriels")], await Links<DocumentCategoryPacket>(x => (x.Id, x.Final.Subject)));
		// Only the document with a path gets a version, whose content is read from that path.
		Same([("1000", "/docs/letter.docx")], await Links<DocumentFileVersionPacket>(x => (x.Final.DocumentFile.Id, x.Final.Content.FromPath)));

		// The document of the e-mail category is also a mail, linked to the matter and the file, sent
		// by its user to each recipient once.
		var Mail = Assert.Single(await Context.DbSet<CommunicationPacket>().ToListAsync());
		// The mail keeps the document number 1001 as its id and the document's subject.
		Assert.Equal(("1001", CommunicationPacketKind.Email, "Re: hearing"), (Mail.Id, Mail.Final.Kind, Mail.Final.Subject));
		Same([("1001", "3")], await Links<CommunicationRelatedEntityPacket>(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)));
		Same([("1001", "1001")], await Links<CommunicationRelatedDocumentFilePacket>(x => (x.Final.Communication.Id, x.Final.DocumentFile.Id)));
		// The one participating user is 7, the document's first sender; the second sender is null.
		Same([("1001", "7")], await Links<CommunicationParticipatingEntityPacket>(x => (x.Final.Communication.Id, x.Final.Participant.Id)));
		// The sender address is From and each listed recipient is To. The recipient field repeats
		// one list entry, but that address still appears only once.
		Same([("ann@lee.test", $"{CommunicationParticipatingPacketRole.From}"), ("cy@dow.test", $"{CommunicationParticipatingPacketRole.To}"), ("ed@fox.test", $"{CommunicationParticipatingPacketRole.To}")], await Links<CommunicationParticipatingEmailAddressPacket>(x => (x.Final.Participant.Email, $"{x.Final.Role}")));

		// Notes of matters, documents and contacts.
		Assert.Equal(["Answered", "Called the court", "Lease signed", "Prefers mail", "Signed", "Signed copy", "Signed copy"],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => x.Final.Description.Text.Trim()).Where(x => x != "").Order());

		// Billing: invoices of the matters, the payment of the first, the ledger and the activities.
		Same([("1", "3"), ("2", "4")], await Links<ArInvoiceRelatedEntityPacket>(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)));
		// Only ledger row 1, an invoice payment on invoice 1, becomes a payment. Row 2 is a
		// third-party receipt with no invoice.
		var Payment = Assert.Single(await Context.DbSet<ArPaymentPacket>().ToListAsync());
		Assert.Equal((100m, "Payment"), (Payment.Final.Amount, Payment.Final.Subject));
		// The payment's id is read from the stored packet rather than written out here.
		Same([("1", Payment.Id)], await Links<ArPaymentAllocationPacket>(x => (x.Final.ArInvoice.Id, x.Final.ArInvoicePayment.Id)));
		// The archived trust account is still extracted.
		Same([("1", "Operating"), ("2", "Trust")], await Links<GlBankAccountPacket>(x => (x.Id, x.Final.Subject)));
		Same([("1", "Fees"), ("2", "Costs")], await Links<GlCategoryPacket>(x => (x.Id, x.Final.Subject)));
		// Each ledger activity has the same id as its ledger transaction: 1 and 2.
		Same([("1", "1"), ("2", "2")], await Links<GlActivityPacket>(x => (x.Id, x.Final.GlTransaction.Id)));
		Same([("1", "Research"), ("2", "Copies")], await Links<TimeActivityTemplatePacket>(x => (x.Id, x.Final.Subject)));
		// Both templates appear in both the time list and the expense list, whatever their fee or
		// cost category.
		Same([("1", "Research"), ("2", "Copies")], await Links<ExpenseActivityTemplatePacket>(x => (x.Id, x.Final.Subject)));
		// Each expense activity is parented by its entry's matter: entry 1 by matter 3 and entry 2
		// by matter 4.
		Same([("1", "3"), ("2", "4")], await Links<ExpenseActivityPacket>(x => (x.Id, x.Final.Parent.Id)));

		// Custom fields: each value names a stored definition, and a picked value a stored preset.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => x.Id).ToHashSet();
		var Values = await Context.DbSet<CustomFieldValuePacket>().ToListAsync();
		// Every stored value must point at a definition that was also stored.
		Assert.All(Values, x => Assert.Contains(x.Final.CustomFieldDefinition.Id, Definitions));
		Assert.Contains(Values, x => (x.Final.Parent.Id, x.Final.Value) == ("1", "Chess"));
		// The numeric value 500 on matter 3 is stored as the text "500".
		Assert.Contains(Values, x => (x.Final.Parent.Id, x.Final.Value) == ("3", "500"));
		// The first client's HiddenCol_4 becomes a value on contact 1. Its definition id is
		// aggregated from the contact packet table name and a fixed key; the second client's NULL
		// there produces no such value.
		Assert.Contains(Values, x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value) == ("1", Frame.AggregateId(MigrationDbContextTables.ContactPacket, "unknown_tva"), "FR-TVA-1"));
	}
}
