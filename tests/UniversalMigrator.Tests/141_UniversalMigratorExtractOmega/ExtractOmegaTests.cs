using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Omega;
using Matter = UniversalMigrator.Extract.Omega.Legacy.Matter;
using Legacy = UniversalMigrator.Extract.Omega.Legacy;

namespace UniversalMigrator.Tests.Extract.Omega;

/// <summary>
/// The Omega extractor. The matter note and box number readers run their own queries over a SQLite
/// database the test builds with the columns those queries select; the contacts, their e-mails and
/// phones and the phone types run their own select lists through their own parsers over it (their
/// queries name SQL Server's dbo schema, which SQLite has not), and so do the time entries, over a
/// table with their parser's column names (their query is in a text table). The other kinds are put
/// in place of their readers (some of their queries and column names are in text tables that are
/// not in this repository: `Legacy/IDataReaderParserContextExtensions.cs`, `Legacy/ColumnTables.cs`).
/// No agent stores the contacts themselves: they are the parents of their e-mails and phones.
/// </summary>
public sealed class ExtractOmegaTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"omega-{Guid.NewGuid():N}.sqlite");

	public ExtractOmegaTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Matter_Note (Matter_ID, Description);
			INSERT INTO Matter_Note VALUES ('M1', 'Called the court'), ('M1', 'Called the court'), ('M1', 'Filed'), ('M2', 'Closed');
			CREATE TABLE Matter_Location_Box_Number (Matter_ID, File_ID, Box_number);
			INSERT INTO Matter_Location_Box_Number VALUES ('M1', '', 'Box 7'), ('M1', '', 'Box 7'), ('M2', '', 'Box 9');
			CREATE TABLE tbl_Address (AddressID, DisplayName, Personal, CreatedBy, CreatedOn);
			INSERT INTO tbl_Address VALUES (55, 'Eve Poe', 0, 'U1', '2024-03-01 10:30:00'), (56, 'Gil Roe', 1, 'U2', NULL);
			CREATE TABLE Contact_Address_Email (ID, Address_ID, Email_Address, Subject);
			INSERT INTO Contact_Address_Email VALUES (1, 55, 'eve@poe.test', 'Work'), (2, 56, 'gil@roe.test', 'Home');
			CREATE TABLE Contact_Address_Phone_Type (Phone_Type_ID, Subject);
			INSERT INTO Contact_Address_Phone_Type VALUES (1, 'fax'), (2, 'mobile');
			CREATE TABLE Contact_Address_Phone (ID, Address_ID, Phone_Type_ID, Phone_Number, Subject);
			INSERT INTO Contact_Address_Phone VALUES (1, 55, 1, '555-0100', ''), (2, 999, 2, '555-0200', ''), (3, 56, 2, '555-0300', '');
			CREATE TABLE Time_Activity (ID, SUBJECT, ACTIVITY_ENTRY_STATUS, IS_DELETED, TIME_ACTIVITY_TEMPLATE_ID, FIXED_MATTER_ID, ATTORNEY_ID, DATE, DURATION, HOURLY_RATE, TOTAL_OVERRIDE, ACTIVITY_CODE, TASK_CODE, NON_BILLABLE);
			INSERT INTO Time_Activity VALUES (1, 'Drafting', 5, 0, 5, 100, 1, '2024-03-01', '01:30:00', 200, 300, NULL, 'T1', 0), (2, 'Drafting', 5, 0, 5, 100, 1, '2024-03-01', '01:30:00', 200, 300, NULL, 'T1', 1);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static readonly DateOnly Day = new(2024, 3, 1);

	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Rows) => Rows.ToAsyncEnumerable();

		// The reader's own select list and parser, from the table without the dbo schema.
		private static IAsyncEnumerable<T> Select<T>(string Connection, DatabaseConnectionType Type, string Query, CancellationToken Token)
			=> LegacyParser.ListAsync(Connection, Type, typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token);

		private static Matter Matter(string Id, long Fixed, long ClientId, DateOnly? Closed) => new()
		{
			Id = Id, TypeOfLaw = "Family", MatterType = "", Fixed_Matter_Id = Fixed, ReferenceCode = $"R{Id}", Subject = $"Matter {Id}", Description = "",
			ClientId = ClientId, BillingAttorney_Id = 2, OriginatingAttorney_Id = null, ResponsibleAttorney_Id = 1,
			Billing_Comment_1 = "Bill monthly", Billing_Comment_2 = null, Billing_Comment_3 = null, Billing_Comment_4 = null, Billing_Comment_5 = null, Billing_Comment_6 = null,
			Note_1 = null, Note_2 = null, Note_3 = null, Note_4 = null, Created_ById = "U1", Updated_ById = null,
			Date_Opened = Day, Date_ReOpened = null, Date_Closed = Closed, Created_At = null, Updated_At = null,
		};

		private static ExpenseActivity Expense(long Id, ActivityStatus Status, long Fixed) => new()
		{
			Id = Id, ActivityEntryStatus = Status, ExpenseActivityTemplateId = "X1", FixedMatterId = Fixed, Units = 2m, Total_Override = 40m,
			Date = Day, Subject = "Copies", ActivityCode = "A1", TaskCode = null, IsWrittenOff = false,
		};

		private static Legacy.Tasks Task(long Id, bool IsActive, long PriorityId, DateOnly? Completed) => new()
		{
			Id = Id, IsActive = IsActive, UserId = 4, PriorityId = PriorityId, AssignedBy_UserId = 4, ContactId = 55,
			Subject = $"Task {Id}", Description = "File the motion", Date_Reminder = Day, Date_Due_At = new(2024, 5, 1),
			Date_Completed = Completed, Created_At = new(2024, 4, 1), Created_ById = 8,
		};

		private static CalendarEntry Entry(string Id, long MatterId, DateOnly? Completed) => new()
		{
			Id = Id, MatterId = MatterId, Description = $"Hearing {Id}", CategoryId = "K1", CourtId = "", DepartmentId = "", Notified_Attorneys = ["1", "2"], StatusCode = "",
			Date = new(2024, 3, 4, 9, 0, 0), Created_At = Day, Date_Completed = Completed, Date_Reminder = Day, Created_By = "1", Updated_At = Day, Updated_By = "2", IsAllDay = Id == "E2",
		};

		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (_, _, _) => Rows(new Attorney { Id = 1, RowId = 11, FullName = "Ann Lee", Initials = "AL", SequenceNumber = 1, IsActive = true }, new Attorney { Id = 2, RowId = 12, FullName = "Bob Ray", Initials = "BR", SequenceNumber = 2, IsActive = false }) },
			{ (_, _, _) => Rows(new User { Id = "U1", RowId = "21", Password = "", UserNumber = 7, FullName = "Cy Dow", Email = "cy@dow.test", Created_By = null, Updated_By = null, IsActive = true },
				new User { Id = "U2", RowId = "22", Password = "", UserNumber = 8, FullName = "Di Fox", Email = "di@fox.test", Created_By = null, Updated_By = null, IsActive = true }) },
			{ (_, _, _) => Rows(new BankAccount { Id = 1, ReferenceCode = "TRUST" }, new BankAccount { Id = 2, ReferenceCode = "OPER" }) },
			{ (_, _, _) => Rows(new GLChartOfAccount { Id = "G1", ReferenceCode = "1000", Subject = "Cash", AccountType = default, IsActive = true, IsCheckingAccount = true },
				new GLChartOfAccount { Id = "G2", ReferenceCode = "2000", Subject = "Fees", AccountType = default, IsActive = false, IsCheckingAccount = false }) },
			{ (_, _, _) => Rows(new CalendarEntryCategory { Id = "K1", Description = "Court" }, new CalendarEntryCategory { Id = "K2", Description = "Meeting" }) },
			{ (_, _, _) => Rows(Entry("E1", 100, null), Entry("E2", 200, Day)) },
			{ (c, t, k) => Select<Contact>(c, t, "SELECT [AddressID], [DisplayName], [Personal], [CreatedBy], [CreatedOn] FROM [tbl_Address]", k) },
			{ (c, t, k) => Select<ContactAddressEmail>(c, t, "SELECT [ID], [Address_ID], [Email_Address], [Subject] FROM [Contact_Address_Email]", k) },
			{ (c, t, k) => Select<ContactAddressPhoneType>(c, t, "SELECT [Phone_Type_ID], [Subject] FROM [Contact_Address_Phone_Type]", k) },
			// The second phone's address belongs to no contact.
			{ (c, t, k) => Select<ContactAddressPhone>(c, t, "SELECT [ID], [Address_ID], [Phone_Type_ID], [Phone_Number], [Subject] FROM [Contact_Address_Phone]", k) },
			{ (_, _, _) => Rows(new ContactClient { Id = 1, ContactId = 55, ClientId = 9 }, new ContactClient { Id = 2, ContactId = 56, ClientId = 10 }) },
			{ (_, _, _) => Rows(Matter("M1", 100, 9, null), Matter("M2", 200, 10, Day)) },
			{ (_, _, _) => Rows(new MatterLookup { Id = "M1", Fixed_MatterLookup_Id = 100 }, new MatterLookup { Id = "M2", Fixed_MatterLookup_Id = 200 }) },
			{ MatterNote.ListAsync },
			{ (_, _, _) => Rows(new MatterRelationshipType { Id = 1, RelationShipTypeId = 1, ReferenceCode = "OP", Subject = "Opposing party" }, new MatterRelationshipType { Id = 2, RelationShipTypeId = 2, ReferenceCode = "WI", Subject = "Witness" }) },
			{ (_, _, _) => Rows(new MatterParticipatingContact { Id = 1, ContactId = 56, RelationshipId = 1, FixedMatterId = 100, DataLink = "", ReferenceCode = "P1" },
				new MatterParticipatingContact { Id = 2, ContactId = 55, RelationshipId = 2, FixedMatterId = 200, DataLink = "", ReferenceCode = "P2" }) },
			{ (_, _, _) => Rows(new MatterLocation { Id = "L1", ReferenceCode = "VLT", Subject = "Vault" }, new MatterLocation { Id = "L2", ReferenceCode = "OFF", Subject = "Office" }) },
			{ MatterLocationBoxNumber.ListAsync },
			{ (_, _, _) => Rows(new MatterLocationHistory { Id = "H1", Matter_Id = "M1", File_Id = "", CheckedOut_At = Day, CheckedOut_ByUserNumber = 7, CheckedOutLocationId = "L1" },
				new MatterLocationHistory { Id = "H2", Matter_Id = "M2", File_Id = "", CheckedOut_At = Day, CheckedOut_ByUserNumber = 8, CheckedOutLocationId = "L2" }) },
			{ (_, _, _) => Rows(new PracticeArea { Id = "Family", ReferenceCode = "FAM", Subject = "Family law" }, new PracticeArea { Id = "Estate", ReferenceCode = "EST", Subject = "Estates" }) },
			{ (_, _, _) => Rows(new TagActivityCode { Id = "A1", ReferenceCode = "A1", Subject = "Court" }, new TagActivityCode { Id = "A2", ReferenceCode = "A2", Subject = "Travel" }) },
			{ (_, _, _) => Rows(new TagTaskCode { Id = "T1", ReferenceCode = "T1", Subject = "Pleadings" }, new TagTaskCode { Id = "T2", ReferenceCode = "T2", Subject = "Discovery" }) },
			{ (_, _, _) => Rows(new TasksPriorityOptions { Id = 3, Subject = "Urgent", Priority = TaskPriorityOptions.Urgent }, new TasksPriorityOptions { Id = 4, Subject = "Low", Priority = TaskPriorityOptions.Low }) },
			// The second task names a priority that no option has.
			{ (_, _, _) => Rows(Task(1, true, 3, new(2024, 5, 2)), Task(2, false, 99, null)) },
			{ (_, _, _) => Rows(new ExpenseActivityTemplate { Id = "X1", ReferenceCode = "COP", Description = "Copies" }, new ExpenseActivityTemplate { Id = "X2", ReferenceCode = "POS", Description = "Postage" }) },
			{ (_, _, _) => Rows(new InvoiceRelatedExpenseActivity { Id = (1, 31), InvoiceId = 31, ExpenseActivityId = 1 }, new InvoiceRelatedExpenseActivity { Id = (1, 32), InvoiceId = 32, ExpenseActivityId = 1 }) },
			{ (_, _, _) => Rows(Expense(1, ActivityStatus.Invoiced, 100), Expense(2, ActivityStatus.PrintedBill, 200), Expense(3, ActivityStatus.WrittenOff, 300)) },
			{ (_, _, _) => Rows(new TimeActivityTemplate { Id = 5, Subject = "Drafting" }, new TimeActivityTemplate { Id = 6, Subject = "Court" }) },
			{ (_, _, _) => Rows(new InvoiceRelatedTimeActivity { Id = (1, 41), InvoiceId = 41, TimeActivityId = 1 }, new InvoiceRelatedTimeActivity { Id = (2, 42), InvoiceId = 42, TimeActivityId = 2 }) },
			// The second time entry is flagged non-billable.
			{ (c, t, k) => Select<TimeActivity>(c, t, "SELECT * FROM [Time_Activity]", k) },
			{ (_, _, _) => Rows(new TrustTransaction { Id = "R1", BankAccount_Id = 1, MatterId = "M1", Date = Day, Amount = 500m, Description = "Retainer" },
				new TrustTransaction { Id = "R2", BankAccount_Id = 1, MatterId = "M2", Date = Day, Amount = -200m, Description = "Refund" }) },
		};
	}

	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
	});

	private Task RunAsync(Module.MigrationEngineOptions Options) => EngineRun.RunAsync(Options, Store, new RunLog(),
		new Database { Connection = Options.Target_Database });

	[Fact]
	public async Task TaskAssignments_ComeOnlyWhereTheirOwnIncludeIsOn()
	{
		await RunAsync(Options with { Include_TaskEntryAssignedToUser = new() });

		using var Context = Store.Connect();
		Assert.Equal([("1", MigrationDbContextTables.ContactPacket), ("2", MigrationDbContextTables.ContactPacket)],
			(await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Type)).Order());
	}

	[Fact]
	public async Task Extract_EveryKind_InPlaceOfTheHiddenQueries()
	{
		await RunAsync(Options);

		using var Context = Store.Connect();
		Assert.Equal([("Attorney,1", "Ann Lee", PacketStatus.Active), ("Attorney,2", "Bob Ray", PacketStatus.Inactive), ("User,U1", "Cy Dow", PacketStatus.Active), ("User,U2", "Di Fox", PacketStatus.Active)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Status)).Order());

		// The matter's client is the contact that its client file links to.
		Assert.Equal([("M1", "55", "Family", PacketStatus.Draft), ("M2", "56", "Family", PacketStatus.Active | PacketStatus.Completed)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.Status)).Order());
		Assert.Equal(["Estate", "Family"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Id).Order());
		// Each matter's ten comment slots make notes, empty ones "Untitled"; the matter notes come from
		// their own query, which selects no row id, so each is keyed by its matter and text, and a
		// repeated note by its count too.
		var Notes = await Context.DbSet<NotePacket>().ToListAsync();
		Assert.Equal([("M1", "Bill monthly"), ("M1", "Called the court"), ("M1", "Called the court"), ("M1", "Filed"), ("M2", "Bill monthly"), ("M2", "Closed")], Notes.Where(x => x.Final.Description.Text.Trim() != "").Select(x => (x.Final.Parent.Id, x.Final.Description.Text.Trim())).Order());
		Assert.Equal(24, Notes.Count);
		var Key = Frame.AggregateId("M1", "Called the court");
		Assert.Equal([Frame.PrefixId("MatterNote", Key), Frame.PrefixId("MatterNote", Frame.AggregateId(Key, "2"))], Notes.Select(x => x.Id).Where(x => x.Contains("Called the court")).Order());

		// The user parties are the attorneys that a matter names; the contact parties take their
		// relationship's name as their role.
		var Parties = (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order().ToList();
		Assert.Contains(("M1", "56", "Opposing party"), Parties);
		Assert.Contains(("M2", "55", "Witness"), Parties);
		Assert.Contains(("M1", "Attorney,1", CustomFieldDefinitionPacketNames.ResponsibleAttorney), Parties);

		// E-mails and phones hang under the contact of their address; a phone whose address belongs
		// to no contact hangs under the contact "0".
		Assert.Equal([("1", "555-0100", "55", PhoneAddressPacketKind.Fax), ("2", "555-0200", "0", PhoneAddressPacketKind.Phone), ("3", "555-0300", "56", PhoneAddressPacketKind.Phone)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Id, x.Final.PhoneNumber, x.Final.Parent.Id, x.Final.Kind)).Order());
		Assert.Equal([("1", "eve@poe.test", "55"), ("2", "gil@roe.test", "56")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Value, x.Final.Parent.Id)).Order());

		// Calendar entries with their attorneys, matter, category and reminder.
		Assert.Equal([("CalendarEntry,E1", CalendarEntryPacketKind.Normal), ("CalendarEntry,E2", CalendarEntryPacketKind.AllDay)], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind)).Order());
		Assert.Equal(4, await Context.DbSet<CalendarEntryParticipatingEntityPacket>().CountAsync());
		Assert.Equal([("CalendarEntry,E1", "M1"), ("CalendarEntry,E2", "M2")], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)).Order());
		Assert.Equal(["Court", "Meeting"], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		Assert.Equal(["CalendarEntryCategory,K1", "CalendarEntryCategory,K1"], (await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => x.Final.CalendarEntryCategory.Id));

		// An urgent task counts as high and, completed, as completed by its creator; an inactive one
		// is obsolete, and a priority that no option names stays normal. Each is assigned to its
		// user and its contact.
		var Tasks = (await Context.DbSet<TaskEntryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.Priority, x.Final.Stage, x.Final.Completed.By.Id));
		Assert.Equal([("1", PacketStatus.Active, TaskEntryPacketPriority.High, TaskEntryPacketStage.Completed, "User,8"), ("2", PacketStatus.Obsolete, TaskEntryPacketPriority.Normal, TaskEntryPacketStage.Unknown, "User,8")], Tasks);
		Assert.Equal([("1", "55"), ("1", "Attorney,4"), ("2", "55"), ("2", "Attorney,4")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());
		// A completed calendar entry's reminder is cancelled.
		Assert.Equal([("1", PacketStatus.Normal), ("2", PacketStatus.Normal), ("CalendarEntry,E1", PacketStatus.Normal), ("CalendarEntry,E2", PacketStatus.Cancelled)],
			(await Context.DbSet<ReminderPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status)).Order());
		Assert.Equal([("1", MigrationDbContextTables.TaskEntryPacket), ("2", MigrationDbContextTables.TaskEntryPacket), ("CalendarEntry,E1", MigrationDbContextTables.CalendarEntryPacket), ("CalendarEntry,E2", MigrationDbContextTables.CalendarEntryPacket)],
			(await Context.DbSet<ReminderRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.RelatedTo.Id, x.Final.RelatedTo.Type)).Order());

		// An expense comes once for each of its invoices; a billed one without an invoice points at a
		// placeholder keyed by its status, and a written-off one is written off; a matter that no
		// lookup has is marked missing.
		var Expenses = (await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Select(x => (Invoice: x.Final.ArInvoice.Id, x.Final.Status, Parent: x.Final.Parent.Id)).Order().ToList();
		Assert.Equal(4, Expenses.Count);
		Assert.Equal([("31", PacketStatus.Draft, "M1"), ("32", PacketStatus.Draft, "M1")], Expenses.Where(x => x.Invoice.Length == 2));
		Assert.Contains(Expenses, x => x.Invoice.Contains(nameof(ActivityStatus.PrintedBill)) && x.Parent == "M2");
		Assert.Contains(Expenses, x => x.Status == PacketStatus.WrittenOff && x.Parent == "MISSING_DATA");
		Assert.Equal([("41", "M1", true), ("42", "M1", false)], (await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Final.ArInvoice.Id, x.Final.Parent.Id, x.Final.IsBillable)).Order());
		Assert.Equal(["5", "6"], (await Context.DbSet<TimeActivityTemplatePacket>().ToListAsync()).Select(x => x.Id).Order());
		Assert.Equal(["X1", "X2"], (await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => x.Id).Order());
		Assert.Equal(["TagActivityCode,A1", "TagActivityCode,A2", "TagTaskCode,T1", "TagTaskCode,T2"], (await Context.DbSet<ActivityTagPacket>().ToListAsync()).Select(x => x.Id).Order());
		// An activity takes its codes as tags; an empty code makes no link.
		Assert.Equal(["TagActivityCode,A1", "TagActivityCode,A1", "TagActivityCode,A1", "TagActivityCode,A1", "TagTaskCode,T1", "TagTaskCode,T1"],
			(await Context.DbSet<ActivityTagRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.ActivityTag.Id).Order());

		// Locations are presets of the location field; check-outs and box numbers its values.
		Assert.Equal(["Office", "Vault"], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		Assert.Equal(3, await Context.DbSet<CustomFieldDefinitionPacket>().CountAsync());
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).ToList();
		Assert.Equal(2, Values.Count(x => x == ("M1", "Box 7")));
		Assert.Contains(("M2", "Box 9"), Values);
		Assert.Contains(("M2", "User,U2"), Values);
		Assert.Equal(7, Values.Count);

		Assert.Equal(["OPER", "TRUST"], (await Context.DbSet<GlBankAccountPacket>().ToListAsync()).Select(x => x.Final.ReferenceCode).Order());
		// The bank accounts are keyed as the trust activities name them.
		Assert.Equal(["BankAccount,1", "BankAccount,2"], (await Context.DbSet<GlBankAccountPacket>().ToListAsync()).Select(x => x.Id).Order());
		Assert.Equal([("G1", PacketStatus.Draft), ("G2", PacketStatus.WrittenOff)], (await Context.DbSet<GlCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status)).Order());
		Assert.Equal(["Refund", "Retainer"], (await Context.DbSet<GlTransactionPacket>().ToListAsync()).Select(x => x.Final.Description).Order());
		Assert.Equal([("M1", 500m, "BankAccount,1"), ("M2", -200m, "BankAccount,1")], (await Context.DbSet<GlActivityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Amount, x.Final.GlBankAccount.Id)).Order());
	}
}
