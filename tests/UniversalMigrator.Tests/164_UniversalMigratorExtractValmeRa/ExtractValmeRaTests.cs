/*
 * Runs the ValmeRa extractor through every phase and checks each packet type it leaves in the test
 * store. The nested Database returns only fixed in-memory rows, one lambda per record type that
 * ignores its connection, type and token, and it includes none of the base class's readers. The
 * target is an in-memory SQLite connection. The Invoice, GL, TimeKeeper and Trust helpers build
 * wide records with shared defaults, and Row fills any other record from an anonymous object by
 * reflection. The rows refer to each other by ids and codes such as matter 7, timekeeper JD,
 * template 80 and account GL1, and the assertions check that those links resolve.
 */
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ValmeRa;
using Legacy = UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Tests.Extract.ValmeRa;

/// <summary>
/// The ValmeRa extractor, run through its engine's own phases with every include on below the
/// licence check. The part's queries are in text tables that are not in this repository (`Strings`,
/// `Constants`, `CommonNote_SQL`, `CommonTemplate_SQL`), so two rows of each record type are handed
/// to the legacy database in place of them. The vendors feed only the lookups of vendor parents.
/// </summary>
public sealed class ExtractValmeRaTests : IDisposable
{
	/// <summary>
	/// A fresh store for each test instance, since xUnit creates the class anew for each test.
	/// </summary>
	private readonly TestStore Store = new();

	/// <summary>
	/// Only the store needs releasing; the target database is in memory, so there is no file to
	/// delete.
	/// </summary>
	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Every invoice row is on matter 7 with bill number B-1, so the test expects them folded into
	/// one invoice. Issued_At is day 1 for Id 1 and day 2 otherwise. Created_At uses Id as the day
	/// of the month, so an Id outside 1 to 31 makes the date constructor throw. PaymentType CHQ
	/// matches the CHQ payment type row, which gives the kind CHQ-Cheque asserted later.
	/// </summary>
	private static Legacy.Invoice Invoice(long Id, Legacy.InvoiceType Type, decimal Amount, bool IsReversed = false) => new()
	{
		Id = Id, MatterId = 7, BillNumber = "B-1", GLAccountId = "", GLToAccountId = "", LinkedId = null, ReferenceCode = $"I-{Id}",
		Issued_At = new(2024, 5, Id > 1 ? 2 : 1), Description = "", IsBillable = true, InvoiceType = Type, InvoiceSubType = Legacy.InvoiceSubType.Unknown,
		IsReversed = IsReversed, Amount = Amount, Disb = 0, Tax1 = 0, Tax2 = 0, PaymentType = "CHQ",
		Created_At = new(2024, 5, (int)Id), Created_ById = 3, Updated_At = null,
	};

	/// <summary>
	/// ReferenceCode is GL followed by the id, so GL1 and GL2 match the account codes the trust
	/// rows use, while GL9 matches neither.
	/// </summary>
	private static Legacy.GLMaster GL(long Id, Legacy.GLBankType Type, bool IsActive) => new()
	{
		Id = Id, GLBankType = Type, RecordType = Legacy.RecordType.Asset, IsActive = IsActive, ReferenceCode = $"GL{Id}", Subject = $"Account {Id}",
	};

	private static Legacy.TimeKeeper TimeKeeper(long Id, string ReferenceCode, string FirstName, string LastName, bool IsActive, bool IsDeleted, decimal BillRate) => new()
	{
		Id = Id, IsActive = IsActive, IsDeleted = IsDeleted, ReferenceCode = ReferenceCode, Department = "", TimeKeeperPosition = Legacy.TimeKeeperPosition.Unknown_P,
		Initials = "", FirstName = FirstName, LastName = LastName, Email = $"{FirstName}@firm.test", BillRate = BillRate, CostRate = 0, Created_At = new(2020, 1, 2),
	};

	/// <summary>
	/// Every trust row is billed, on matter 7, dated alike and with timekeeper JD. Total becomes
	/// Total_Override, and GLAccount is the reference code the activity books to.
	/// </summary>
	private static Legacy.TrustTransaction1 Trust(long Id, Legacy.TrustTransaction1Type Type, Legacy.TrustTransactionPeriod Period, string GLAccount, decimal Total, bool IsReversed = false) => new()
	{
		Id = Id, TransactionStatus = Legacy.TransactionStatus.Billed, ReferenceCode = $"TT-{Id}", IsReversed = IsReversed, MatterId = 7, TemplateId = null, LinkedId = null,
		BillNumber = "", Date = new(2024, 6, 1), Total_Override = Total, Subject = $"Deposit {Id}", Description = "Into trust", IsBillable = false, TimeKeeperReferenceCode = "JD",
		Created_At = new(2024, 6, 1), Created_ById = 3, Updated_At = null, TrustTransaction1Type = Type, TrustTransactionSubType = Legacy.TrustTransactionSubType.Unknown_1,
		TrustTransactionPeriod = Period, GLAccountReferenceCode = GLAccount,
	};

	/// <summary>
	/// A row as the part's readers give it: its text columns empty unless named in Values.
	/// </summary>
	private static T Row<T>(object Values)
	{
		// The true argument allows a non-public parameterless constructor. Unlike
		// GetUninitializedObject, this runs the constructor and initializers, and a type with no
		// parameterless constructor throws.
		var Row = (T)Activator.CreateInstance(typeof(T), true)!;
		// Strings are emptied first, so any string named in Values overwrites the empty value in
		// the next loop.
		foreach (var Property in typeof(T).GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanWrite))
			Property.SetValue(Row, "");
		// Each anonymous property is copied to the member of the same name on T. The name must
		// exist there, or GetProperty gives null and the call fails. The boxed value must already
		// have the member's exact type because SetValue converts nothing, which is why the call
		// sites write 41L, (long?)8 and (DateOnly?) casts. Members not named keep their defaults,
		// such as 0 for a decimal.
		foreach (var Value in Values.GetType().GetProperties())
			typeof(T).GetProperty(Value.Name)!.SetValue(Row, Value.GetValue(Values));
		return Row;
	}

	/// <summary>
	/// Every reader builds a new array on each call, so repeated reads yield the same rows again.
	/// </summary>
	private sealed class Database : Module.Legacy.LegacyDatabase
	{
		/// <summary>
		/// Built with a collection initializer, one Add per lambda. None of the lambdas uses its
		/// connection or token.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (Connection, Type, Token) => new[] { GL(1, Legacy.GLBankType.Operating, true), GL(2, Legacy.GLBankType.Class, false) }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Invoice(1, Legacy.InvoiceType.Bill, 125),
				Invoice(2, Legacy.InvoiceType.Payment, -100),
				Invoice(3, Legacy.InvoiceType.Bill, 999, IsReversed: true),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { new Legacy.PaymentType { Id = 1, IsActive = true, ReferenceCode = "CHQ", Subject = "Cheque" }, new Legacy.PaymentType { Id = 2, IsActive = false, ReferenceCode = "EFT", Subject = "Transfer" } }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { TimeKeeper(5, "JD", "Jane", "Doe", IsActive: true, IsDeleted: false, BillRate: 200), TimeKeeper(6, "RR", "Rick", "Roe", IsActive: true, IsDeleted: true, BillRate: 0) }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Trust(10, Legacy.TrustTransaction1Type.CheckDeposit, Legacy.TrustTransactionPeriod.Regular, "GL1", 50),
				Trust(11, Legacy.TrustTransaction1Type.InvoicePayment, Legacy.TrustTransactionPeriod.Term, "GL1", 70),
				Trust(12, Legacy.TrustTransaction1Type.ETransferDeposit, Legacy.TrustTransactionPeriod.Term, "GL9", 30, IsReversed: true),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { new Legacy.TimeEntry
			{
				// Billed on matter 7 under bill number B-1, the same pair as the invoice rows, so
				// the test expects this entry on that invoice. It has no TemplateId and so no time
				// template. Entry 41 is unbilled, on matter 8, with template 80.
				Id = 40, TransactionStatus = Legacy.TransactionStatus.Billed, ReferenceCode = "T-40", IsReversed = false, MatterId = 7, TemplateId = null,
				LinkedId = null, BillNumber = "B-1", Date = new(2024, 4, 30), Total_Override = 150, Subject = "Draft brief", Description = "",
				IsBillable = true, TimeKeeperReferenceCode = "JD", Created_At = null, Created_ById = 3, Updated_At = null,
				DurationHours = TimeSpan.FromHours(1.5), HourlyRate = 100,
			}, Row<Legacy.TimeEntry>(new
			{
				Id = 41L, TransactionStatus = Legacy.TransactionStatus.Unbilled, ReferenceCode = "T-41", MatterId = (long?)8, TemplateId = (long?)80, Date = (DateOnly?)new DateOnly(2024, 5, 3),
				Total_Override = (decimal?)50, Subject = "Review will", IsBillable = true, TimeKeeperReferenceCode = "JD", DurationHours = TimeSpan.FromHours(0.5), HourlyRate = 100m,
			}) }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.ClientMatter>(new { Id = 7L, ReferenceCode = "M-7", ClientReferenceCode = "C-1", MatterReferenceCode = "7", Subject = "Lease", ClientName = "Dow Inc", IsCompany = true,
					PracticeAreaReferenceCode = "RE", DateOpened = (DateOnly?)new DateOnly(2024, 1, 2), Email = "info@dow.test", PhoneWork_1 = "555-0100", MainStreet1 = "1 Main St",
					ResponsibleAttorneyTimeKeeperId = "JD", Custom_Matter_EstimatedValue = 5000m }),
				Row<Legacy.ClientMatter>(new { Id = 8L, ReferenceCode = "M-8", ClientReferenceCode = "C-2", MatterReferenceCode = "8", Subject = "Will", ClientName = "Eve Poe", IsCompany = false,
					PracticeAreaReferenceCode = "EST", DateOpened = (DateOnly?)new DateOnly(2023, 1, 2), DateClosed = (DateOnly?)new DateOnly(2023, 6, 1), IsClosed = true, ResponsibleAttorneyTimeKeeperId = "ZZ" }), // A timekeeper code that names no timekeeper.
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.CommonNote>(new { Id = 90L, ParentType = Legacy.CommonNoteParentType.Matter, ParentReferenceCode = "M-7", Date = (DateOnly?)new DateOnly(2024, 2, 1), Description = "Called client" }),
				Row<Legacy.CommonNote>(new { Id = 91L, ParentType = Legacy.CommonNoteParentType.Contact, ParentReferenceCode = "100", Date = (DateOnly?)new DateOnly(2024, 2, 2), Description = "Prefers mail" }),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.CommonTemplate>(new { Id = 80L, TemplateType = Legacy.TemplateType.TimeEntry, ReferenceCode = "DRAFT", Subject = "Drafting", Description = "Drafting", IsActive = true, IsBillable = true }),
				Row<Legacy.CommonTemplate>(new { Id = 81L, TemplateType = Legacy.TemplateType.ExpenseEntry, GLAccountId = "GL1", ReferenceCode = "COPY", Subject = "Copies", Description = "Copies", IsActive = false, IsBillable = true }),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.Contact>(new { Id = 100L, ReferenceCode = (long?)100, FirstName = "Cy", LastName = "Dow", Email = "cy@dow.test", Phone_Work1 = "555-0101", MainStreet1 = "2 Elm St", MainCity = "Toronto",
					ContactCategory_Role_Subject = "Witness", ContactCategory_Type_Subject = "Person" }),
				Row<Legacy.Contact>(new { Id = 101L, ReferenceCode = (long?)101, CompanyName = "Roe LLP", Website = "roe.test", ContactCategory_Role_Subject = "Unknown role", ContactCategory_Type_Subject = "Firm" }),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.ContactCategoryMajorClient>(new { Id = 1L, ReferenceCode = "C-1", Subject = "Dow Inc", Description = "", IsActive = true }),
				Row<Legacy.ContactCategoryMajorClient>(new { Id = 2L, ReferenceCode = "C-2", Subject = "Eve Poe", Description = "Estate", IsActive = false }),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { Row<Legacy.ContactCategory_Role>(new { Id = 1L, ReferenceCode = "W", Subject = "Witness" }), Row<Legacy.ContactCategory_Role>(new { Id = 2L, ReferenceCode = "J", Subject = "Judge" }) }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { Row<Legacy.ContactCategory_Type>(new { Id = 1L, Subject = "Person" }), Row<Legacy.ContactCategory_Type>(new { Id = 2L, Subject = "Firm" }) }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.CustomFieldDefinition>(new { Id = 30L, CustomFieldParentType = Legacy.CustomFieldParentType.Matter, ReferenceCode = "F1", Subject = "Court", IsActive = true }),
				Row<Legacy.CustomFieldDefinition>(new { Id = 31L, CustomFieldParentType = Legacy.CustomFieldParentType.Contact, ReferenceCode = "F2", Subject = "Birthday", IsActive = true }),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.CustomFieldValue>(new { Id = 32L, DefinitionId = 30L, CustomFieldParentType = Legacy.CustomFieldParentType.Matter, ParentId = "M-7", Value = "High Court", IsActive = true }),
				Row<Legacy.CustomFieldValue>(new { Id = 33L, DefinitionId = 31L, CustomFieldParentType = Legacy.CustomFieldParentType.Contact, ParentId = "100", Value = "1980-01-02", IsActive = true }),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.EntityParticipatingEntity>(new { Id = 34L, ParentEntityType = Legacy.EntityType.Matter, ParentId = "M-7", ChildEntityType = Legacy.EntityType.Contact, ChildId = "100" }),
				Row<Legacy.EntityParticipatingEntity>(new { Id = 35L, ParentEntityType = Legacy.EntityType.Matter, ParentId = "M-8", ChildEntityType = Legacy.EntityType.TimeKeeper, ChildId = "JD" }),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.ExpenseEntry>(new { Id = 50L, TransactionStatus = Legacy.TransactionStatus.Billed, ReferenceCode = "E-50", MatterId = (long?)7, TemplateId = (long?)81, BillNumber = "B-1", Date = (DateOnly?)new DateOnly(2024, 4, 1), Total_Override = (decimal?)12, Subject = "Copies", IsBillable = true, TimeKeeperReferenceCode = "JD" }),
				Row<Legacy.ExpenseEntry>(new { Id = 51L, TransactionStatus = Legacy.TransactionStatus.Unbilled, ReferenceCode = "E-51", MatterId = (long?)8, Date = (DateOnly?)new DateOnly(2024, 4, 2), Total_Override = (decimal?)30, Subject = "Courier", IsBillable = true, TimeKeeperReferenceCode = "JD" }),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { Row<Legacy.PracticeArea>(new { Id = 1L, IsActive = true, ReferenceCode = "RE", Subject = "Real estate" }), Row<Legacy.PracticeArea>(new { Id = 2L, IsActive = true, ReferenceCode = "EST", Subject = "Estates" }) }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.TaskAndCalendarEntry>(new { Id = 60L, IsActive = false, TaskEntryStatus = Legacy.TaskEntryStatus.NotStarted, EntryType = Legacy.TaskEntryType.Limitation, TaskEntryPriority = Legacy.TaskEntryPriority.High,
					AssignedTo_TikeKeeperReferenceCode = "JD", CategoryId = (long?)71, MatterId = (long?)7, Subject = "File claim", Date_Due = (DateTime?)new DateTime(2024, 7, 1), Remind_At = (DateTime?)new DateTime(2024, 6, 30) }),
				Row<Legacy.TaskAndCalendarEntry>(new { Id = 61L, IsActive = true, TaskEntryStatus = Legacy.TaskEntryStatus.Complete, EntryType = Legacy.TaskEntryType.CalendarEntry, TaskEntryPriority = Legacy.TaskEntryPriority.Normal,
					CategoryId = (long?)70, AssignedTo_TikeKeeperReferenceCode = "JD", MatterId = (long?)8, Subject = "Hearing", Location = "Court 3", Date_From = (DateTime?)new DateTime(2024, 7, 2, 9, 0, 0), Date_Till = (DateTime?)new DateTime(2024, 7, 2, 10, 0, 0), Remind_At = (DateTime?)new DateTime(2024, 7, 1) }),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { Row<Legacy.TaskAndCalendarEntryTemplate>(new { Id = 70L, RererenceCode = "HR", Subject = "Hearings" }), Row<Legacy.TaskAndCalendarEntryTemplate>(new { Id = 71L, RererenceCode = "MT", Subject = "Meetings" }) }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { Row<Legacy.TaxRegionPreset>(new { Id = ("ON", "CA"), ReferenceCode = "ON", Subject = "Ontario", Country = "CA", DisplayOrder = 1L }), Row<Legacy.TaxRegionPreset>(new { Id = ("QC", "CA"), ReferenceCode = "QC", Subject = "Quebec", Country = "CA", DisplayOrder = 2L }) }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.TrustTransaction2>(new { Id = 20L, TransactionStatus = Legacy.TransactionStatus.Billed, ReferenceCode = "T2-20", MatterId = (long?)7, Date = (DateOnly?)new DateOnly(2024, 6, 2), Total_Override = (decimal?)40, Subject = "Refund 20", TrustTransaction2Type = Legacy.TrustTransaction2Type.Unknown_P, GLAccountReferenceCode = "GL1" }),
				Row<Legacy.TrustTransaction2>(new { Id = 21L, TransactionStatus = Legacy.TransactionStatus.Billed, ReferenceCode = "T2-21", MatterId = (long?)8, Date = (DateOnly?)new DateOnly(2024, 6, 3), Total_Override = (decimal?)45, Subject = "Refund 21", TrustTransaction2Type = Legacy.TrustTransaction2Type.Unknown_T, GLAccountReferenceCode = "GL1" }),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.TrustTransaction3>(new { Id = 22L, TransactionStatus = Legacy.TransactionStatus.Billed, ReferenceCode = "T3-22", MatterId = (long?)7, Date = (DateOnly?)new DateOnly(2024, 6, 4), Total_Override = (decimal?)60, Subject = "Cheque 22", TrustTransaction3Type = Legacy.TrustTransaction3Type.Unknown_C, GLAccountReferenceCode = "GL1" }),
				Row<Legacy.TrustTransaction3>(new { Id = 23L, TransactionStatus = Legacy.TransactionStatus.Billed, ReferenceCode = "T3-23", MatterId = (long?)8, Date = (DateOnly?)new DateOnly(2024, 6, 5), Total_Override = (decimal?)65, Subject = "Cheque 23", TrustTransaction3Type = Legacy.TrustTransaction3Type.Unknown_C, GLAccountReferenceCode = "GL2" }),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Row<Legacy.Vendor>(new { Id = 40L, ReferenceCode = "V1", FullName = "Print Co", Email = "print@co.test", Street1 = "3 Oak St", GlAccountNumber = "GL1" }),
				Row<Legacy.Vendor>(new { Id = 41L, ReferenceCode = "V2", FullName = "Courier Co", Phone_Work1 = "555-0140" }),
			}.ToAsyncEnumerable() },
		};
	}

	[Fact]
	public async Task Extract_EveryKind()
	{
		// Target_Database is an in-memory SQLite connection string, and Target_TimeZone is enabled
		// with an IANA zone id. EveryInclude is applied to these options before the run.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "America/Toronto" },
		});
		// The run completes before the store is read. The Database receives the same target
		// database as its Connection.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		// Each assertion loads one packet set. Most sort the projected tuples with Order, and some
		// sort by reference code, id or date first, so the expected lists follow that order.
		using var Context = Store.Connect();
		// Both ledger accounts are categories, the inactive one as a draft; a class account gets no
		// bank account.
		Assert.Equal([("GL1", PacketStatus.Active), ("GL2", PacketStatus.Draft)],
			(await Context.DbSet<GlCategoryPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).Select(x => (x.Final.ReferenceCode, x.Final.Status)));
		// GL1 is an Operating account and gets a bank account; GL2 is a Class account and gets
		// none.
		Assert.Equal(["GL1"], (await Context.DbSet<GlBankAccountPacket>().ToListAsync()).Select(x => x.Final.ReferenceCode));

		// Each timekeeper is a user; a deleted one is thrown away whatever its activity says.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).ToList();
		// User ids are TimeKeepers followed by the timekeeper id. Timekeeper 6 is IsActive yet
		// IsDeleted, and is expected Deleted.
		Assert.Equal([("TimeKeepers,5", "JD", "Jane", "Doe", "Jane@firm.test", PacketStatus.Active), ("TimeKeepers,6", "RR", "Rick", "Roe", "Rick@firm.test", PacketStatus.Deleted)],
			Users.Select(x => (x.Id, x.Final.ReferenceCode, x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Status)));
		// Only a timekeeper with a bill rate gets a rate class of its own, under the user's id, and
		// takes part in it at that rate.
		Assert.Equal([("TimeKeepers,5", "Jane-Doe-200")], (await Context.DbSet<RateClassPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));
		// The subject is first name, last name and bill rate joined by hyphens, so timekeeper 5
		// with rate 200 gives the subject shown. Timekeeper 6's bill rate is 0, so no rate class
		// and no participation are expected for it.
		Assert.Equal([(200m, "TimeKeepers,5", "TimeKeepers,5")], (await Context.DbSet<RateClassParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.HourlyRate, x.Final.RateClass.Id, x.Final.Participant.Id)));

		// The major clients, roles and types are contact categories (an inactive client a draft);
		// a client of a matter is a contact too, its number the client's reference code.
		Assert.Equal(["ContactCategory_MajorClient,1", "ContactCategory_MajorClient,2", "ContactCategory_Role,1", "ContactCategory_Role,2", "ContactCategory_Type,1", "ContactCategory_Type,2"],
			(await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => x.Id).Order());
		// Client contacts take their id from the matter's ClientReferenceCode and their kind from
		// IsCompany: matter 7's client is a company and matter 8's a person. Contact 100 has only
		// first and last names and is expected with an empty full name. Contact 101's CompanyName
		// makes it a company.
		Assert.Equal([("Clients,C-1", "Dow Inc", ContactPacketKind.Company), ("Clients,C-2", "Eve Poe", ContactPacketKind.Person), ("Contacts,100", "", ContactPacketKind.Person), ("Contacts,101", "Roe LLP", ContactPacketKind.Company)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Kind)).Order());
		// A contact joins the role and the type its subjects name; a role subject that names no role
		// is kept as the category id.
		Assert.Equal([("Contacts,100", "ContactCategory_Role,1"), ("Contacts,100", "ContactCategory_Type,1"), ("Contacts,101", "ContactCategory_Type,2"), ("Contacts,101", "Unknown role")],
			(await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.ContactCategory.Id)).Order());
		// Only matter 7's client and contact 100 carry an e-mail; vendor 40's e-mail is not
		// expected here.
		Assert.Equal([("Clients,C-1", "info@dow.test"), ("Contacts,100", "cy@dow.test")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		// Phones come from PhoneWork_1 on the matter row and Phone_Work1 on the contact row;
		// vendor 41's phone is not expected.
		Assert.Equal([("Clients,C-1", "555-0100"), ("Contacts,100", "555-0101")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		// Matter 8 and contact 101 have no street, so two postal addresses are expected.
		Assert.Equal([("Clients,C-1", "1 Main St"), ("Contacts,100", "2 Elm St")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Street1)).Order());
		// Only contact 101 has a Website.
		Assert.Equal([("Contacts,101", "roe.test")], (await Context.DbSet<WebAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)));

		// A closed matter is closed; its client and practice area come by reference code. A
		// responsible attorney code that names no timekeeper is kept as the participant id.
		Assert.Equal([("Clients,7", "Lease", "Clients,C-1", "PracticeAreas,1", PacketStatus.Active), ("Clients,8", "Will", "Clients,C-2", "PracticeAreas,2", PacketStatus.Closed)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.Status)));
		// Four participants are expected. Row 34 puts contact 100 on matter 7, and
		// ResponsibleAttorneyTimeKeeperId JD puts timekeeper 5 on matter 7. Row 35 puts JD on
		// matter 8, and matter 8's attorney code ZZ stays as it is. The parent ids M-7 and M-8 are
		// reference codes, while matter packet ids use the numeric id: Clients,7 and Clients,8.
		Assert.Equal([("Clients,7", "Contacts,100"), ("Clients,7", "TimeKeepers,5"), ("Clients,8", "TimeKeepers,5"), ("Clients,8", "ZZ")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)).Order());
		// Value 32 lands on matter 7 under a definition id that carries the parent kind and
		// definition id 30. Every matter also gets a GST-applies value of False and an estimated
		// value. That is 5000 for matter 7 and 0 for matter 8, whose Custom_Matter_EstimatedValue
		// Row left at the decimal default.
		Assert.Equal([("Clients,7", "CustomFieldDefinitions,mm_mat_Matter,30", "High Court"), ("Clients,7", "mm_mat_Matter,Custom_Matter_GSTApplies_Definition", "False"), ("Clients,7", "mm_mat_Matter,Intake_EstimatedValue", "5000"),
			("Clients,8", "mm_mat_Matter,Custom_Matter_GSTApplies_Definition", "False"), ("Clients,8", "mm_mat_Matter,Intake_EstimatedValue", "0"), ("Contacts,100", "CustomFieldDefinitions,mm_cnt_Contact,31", "1980-01-02")],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());
		// Only the two definition rows become definitions; the GST and estimated-value ids above
		// are not among them.
		Assert.Equal(["CustomFieldDefinitions,mm_cnt_Contact,31", "CustomFieldDefinitions,mm_mat_Matter,30"], (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => x.Id).Order());
		// The preset id joins the parts of the tuple Id with commas, and the reference code joins
		// them with a hyphen: ("ON", "CA") gives TaxRegionPresets,ON,CA and ON-CA.
		Assert.Equal([("TaxRegionPresets,ON,CA", "ON-CA"), ("TaxRegionPresets,QC,CA", "QC-CA")], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode)).Order());
		// Note 90's parent reference M-7 resolves to Clients,7, and note 91's parent 100 resolves
		// to Contacts,100.
		Assert.Equal([("Clients,7", "Called client"), ("Contacts,100", "Prefers mail")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)).Order());

		// One invoice for the matter and bill number: the reversed row is left out, the total
		// counts the bill alone and the balance takes the payment off.
		var ArInvoice = Assert.Single(await Context.DbSet<ArInvoicePacket>().ToListAsync());
		// The total of 125 is invoice 1 alone, because invoice 3's 999 is reversed. Outstanding is
		// 125 plus the payment's -100, which gives 25.
		Assert.Equal(("I-1", 125m, 25m), (ArInvoice.Final.ReferenceCode, ArInvoice.Final.Total.Override, ArInvoice.Final.Outstanding.Override));
		// The single invoice relates to matter 7.
		Assert.Equal([(ArInvoice.Id, "Clients,7")], (await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)));
		// Every invoice row becomes a refund whose kind comes from its payment type, allocated to the invoice.
		Assert.Equal([("I-1", -125m, "CHQ-Cheque", PacketStatus.Active), ("I-2", 100m, "CHQ-Cheque", PacketStatus.Active), ("I-3", -999m, "CHQ-Cheque", PacketStatus.Deleted)],
			(await Context.DbSet<ArPaymentPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).Select(x => (x.Final.ReferenceCode, x.Final.Amount, x.Final.Kind, x.Final.Status)));
		// Payment amounts are the invoice row amounts negated: 125 gives -125, -100 gives 100 and
		// 999 gives -999. The reversed row is Deleted. All three allocations, with ids of Invoices
		// followed by the row id, point to the single invoice.
		Assert.Equal([("Invoices,1", ArInvoice.Id), ("Invoices,2", ArInvoice.Id), ("Invoices,3", ArInvoice.Id)],
			(await Context.DbSet<ArPaymentAllocationPacket>().ToListAsync()).Select(x => (x.Final.ArInvoicePayment.Id, x.Final.ArInvoice.Id)).Order());

		// The billed time and expense are on that invoice; each names its template, user and matter.
		Assert.Equal([("T-40", ArInvoice.Id, "", "Clients,7", TimeSpan.FromHours(1.5), 150m), ("T-41", "", "CommonTemplates,80", "Clients,8", TimeSpan.FromHours(0.5), 50m)],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.ReferenceCode, x.Final.ArInvoice.Id, x.Final.TimeActivityTemplate.Id, x.Final.Parent.Id, x.Final.Duration, x.Final.Total.Override)));
		// As with the time entries above, only the billed entry on matter 7 and B-1 carries the
		// invoice id, and the unbilled one has an empty id. E-51 has no TemplateId and so no
		// template. Both users resolve from timekeeper code JD to TimeKeepers,5.
		Assert.Equal([("E-50", ArInvoice.Id, "CommonTemplates,81", "Clients,7", "TimeKeepers,5"), ("E-51", "", "", "Clients,8", "TimeKeepers,5")],
			(await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.ReferenceCode, x.Final.ArInvoice.Id, x.Final.ExpenseActivityTemplate.Id, x.Final.Parent.Id, x.Final.User.Id)));
		// Every common template is offered as a time and as an expense template.
		Assert.Equal([("CommonTemplates,80", PacketStatus.Active), ("CommonTemplates,81", PacketStatus.Inactive)], (await Context.DbSet<TimeActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status)).Order());
		// Template 81 is inactive and is Inactive in both lists, whatever its TemplateType.
		Assert.Equal([("CommonTemplates,80", PacketStatus.Active), ("CommonTemplates,81", PacketStatus.Inactive)], (await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status)).Order());

		// A task and a calendar entry, each with its category, user, matter and reminder.
		Assert.Equal([("TaskAndCalendarEntry,60", "File claim")], (await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));
		// Entry 61 is of type CalendarEntry and appears only as a calendar entry. Entry 60, a
		// limitation, appears only as a task.
		Assert.Equal([("TaskAndCalendarEntry,61", "Hearing", "Court 3")], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Location)));
		// Both entry templates become task categories.
		Assert.Equal(["TaskAndCalendarEntryTemplates,70", "TaskAndCalendarEntryTemplates,71"], (await Context.DbSet<TaskEntryCategoryPacket>().ToListAsync()).Select(x => x.Id).Order());
		// The same two templates become calendar categories as well.
		Assert.Equal(["TaskAndCalendarEntryTemplates,70", "TaskAndCalendarEntryTemplates,71"], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).Select(x => x.Id).Order());
		// The task is an inactive limitation: it is filed under its category and the Limitation
		// category, both links deleted with it.
		Assert.Equal([("TaskAndCalendarEntry,60", "TaskAndCalendarEntryTemplates,71", PacketStatus.Deleted), ("TaskAndCalendarEntry,60", "TaskCategory_Limitation", PacketStatus.Deleted)],
			(await Context.DbSet<TaskEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.TaskEntryCategory.Id, x.Final.Status)).Order());
		// Entry 61 is filed under its CategoryId 70 only.
		Assert.Equal([("TaskAndCalendarEntry,61", "TaskAndCalendarEntryTemplates,70")], (await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.CalendarEntryCategory.Id)));
		// Task 60's AssignedTo code JD resolves to timekeeper 5.
		Assert.Equal([("TaskAndCalendarEntry,60", "TimeKeepers,5")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)));
		// For the calendar entry, the same code JD becomes a participant rather than an assignee.
		Assert.Equal([("TaskAndCalendarEntry,61", "TimeKeepers,5")], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)));
		// The task relates to matter 7 through its MatterId.
		Assert.Equal([("TaskAndCalendarEntry,60", "Clients,7")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
		// The calendar entry relates to matter 8 through its MatterId.
		Assert.Equal([("TaskAndCalendarEntry,61", "Clients,8")], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));
		// Both entries have Remind_At set, so each gets a reminder under its own entry id.
		Assert.Equal([("TaskAndCalendarEntry,60", true), ("TaskAndCalendarEntry,61", true)], (await Context.DbSet<ReminderPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Remind_At.HasValue)).Order());
		// Each reminder has its own entry as participant.
		Assert.Equal(["TaskAndCalendarEntry,60", "TaskAndCalendarEntry,61"], (await Context.DbSet<ReminderParticipatingEntityPacket>().ToListAsync()).Select(x => x.Final.Participant.Id).Order());

		// A cheque deposit, a cheque printing of its kind, the debit memos and a reversed
		// e-transfer become ledger transactions; a payment of a term period gives nothing. The
		// activity takes the amount off and books it on the account of its reference code, a bank
		// account as well when the account is one; an unknown account is named Unknown.
		Assert.Equal([("TT-10", PacketStatus.Unbilled), ("TT-12", PacketStatus.Garbage), ("T2-20", PacketStatus.Unbilled), ("T3-22", PacketStatus.Unbilled), ("T3-23", PacketStatus.Unbilled)],
			(await Context.DbSet<GlTransactionPacket>().ToListAsync()).OrderBy(x => x.Final.Date).ThenBy(x => x.Id).Select(x => (x.Final.ReferenceCode, x.Final.Status)));
		// Amounts are the totals negated: 40 gives -40 and 60 gives -60. Reference code GL1
		// resolves to GLMaster,1 and GL2 to GLMaster,2, for both category and bank account. GL9
		// names no account, so both are Unknown. The parent is each row's matter, and TT-11 has no
		// activity.
		Assert.Equal([("T2-20", -40m, "GLMaster,1", "GLMaster,1", "Clients,7"), ("T3-22", -60m, "GLMaster,1", "GLMaster,1", "Clients,7"), ("T3-23", -65m, "GLMaster,2", "GLMaster,2", "Clients,8"),
			("TT-10", -50m, "GLMaster,1", "GLMaster,1", "Clients,7"), ("TT-12", -30m, "Unknown", "Unknown", "Clients,7")],
			(await Context.DbSet<GlActivityPacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Amount, x.Final.GlCategory.Id, x.Final.GlBankAccount.Id, x.Final.Parent.Id)).Order());
	}
}
