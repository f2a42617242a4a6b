using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Dravonix;
using Records = UniversalMigrator.Extract.Dravonix.Legacy;

namespace UniversalMigrator.Tests.Extract.Dravonix;

/// <summary>
/// The Dravonix engine with every include on, over a SQLite database the test builds with the
/// timekeeper, contact and timekeeper type tables that the user and user category queries name.
/// The queries of the contacts, addresses, matters, rate classes, overrides, trust balances,
/// invoices, payments, allocations, expenses and EDI styles and data are in text tables that are
/// not in this repository; the rate class members and time entries are read from an LTDATA schema
/// (and a DESC column) that SQLite cannot serve: their rows are handed in place of those readers.
/// </summary>
public sealed class ExtractDravonixTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"dravonix-{Guid.NewGuid():N}.sqlite");

	public ExtractDravonixTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE TimekeeperType (Oid, Code, Description);
			INSERT INTO TimekeeperType VALUES (1, 'P', 'Partner'), (2, 'A', 'Associate');
			CREATE TABLE Contact (Oid, Phone, Fax, Email);
			INSERT INTO Contact VALUES (11, '555-0101', '555-0102', 'ann@firm.test');
			CREATE TABLE Timekeeper (Id, Code, UserName, Active, TimekeeperType, CurrentHourlyRate, OfficeId, ContactOid);
			INSERT INTO Timekeeper VALUES (1, 'AB', 'Ann B User', 1, 'P', 300, 4, 11), (2, 'CD', 'Carl D Lee', 0, 'X', 150, 0, 99);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		private static Records.Contact Contact(long Id, Records.ContactType Type, string FullName, string FirstName, string LastName, string Email) => new()
		{
			Id = Id, Type = Type, ContactRoleId = 0, ReferenceCode = $"K{Id}", FullName = FullName, Title = "", Prefix = "", FirstName = FirstName, MiddleName = "", LastName = LastName,
			Suffix = "", Notes = Id == 20 ? "Prefers mail" : "", Email = Email, Web = "", Phone_Primary = $"555-01{Id}", Phone_Fax = "", Phone_Home = "", Phone_Cell = "",
		};

		private static Records.Matter Matter(long Id, long ClientId, string MatterCode, string Name, DateTime? Closed) => new()
		{
			Id = Id, ClientContactId = ClientId, PracticeAreaId = null, OfficeId = Id == 100 ? 4 : null, Name = Name, Subject = Name, Alias = "", ClientCode = $"K{ClientId}",
			MatterCode = MatterCode, Location = Id == 100 ? "Denver" : "", AlternateNumber1 = "", OpposingAttorney_Name = "", ReferredBy_Name = "", RateCode = "STD",
			User_Primary = 1, User_Assigned = null, User_Secondary = null, User_Assistant = null, User_Originating = Id == 100 ? 2 : null, User_Responsible = null,
			User_Managing = null, User_ProjectManager = null, InvoiceEdiStyleId = Id == 100 ? 30 : null, Date_Opened = new(2024, 1, 2), Date_Closed = Closed,
		};

		private static Records.TimeActivity_V5 Time(long Id, long MatterId, decimal Hours, string Description) => new()
		{
			Id = Id, InvoiceId = null, ContactId = 20, MatterId = MatterId, UserId = 1, Date = new(2024, 3, 1), Description = Description, Code_Phase = "L100", Code_Task = "",
			OffInvoice = false, Rate = 300, Work_Duration = TimeSpan.FromHours((double)Hours), Edit_Duration = TimeSpan.Zero, Bill_Duration = TimeSpan.FromHours((double)Hours),
			Work_Total = 300 * Hours, Edit_Total = 0, Bill_Total = 300 * Hours, Created_At_Local = new(2024, 3, 1, 9, 0, 0), Created_By_UserId = 1,
		};

		private static Records.RateClassMember Member(long Id, Records.RateClassMemberType Type, long MemberId, decimal Rate, int Year) => new()
		{
			Id = Id, RateClassId = 7, MemberType = Type, MemberId = MemberId, HourlyRate = Rate, Date_From = new(Year, 1, 1),
		};

		private static Records.ExpenseActivity_V5 Expense(long Id, long MatterId, decimal Amount, string Description) => new()
		{
			Id = Id, InvoiceId = null, ContactId = 20, MatterId = MatterId, UserId = 2, Date = new(2024, 3, 2), Description = Description, Code_Phase = "", Code_Task = "E101",
			OffInvoice = false, Type = Records.ArTransactionType.Expense, ArTransactionCategoryId = "COPY", Amount_Original = Amount, Amount_Edit = Amount, Amount_Bill = Amount, Amount_OurEdit = Amount,
		};

		private static Records.Invoice Invoice(long Id, long MatterId, Records.InvoiceStatus Status, decimal Fees) => new()
		{
			Id = Id, DisplayNumber = Id, ClientId = 20, MatterId = MatterId, Date = new(2024, 4, 1), Status = Status, Fees = Fees, Expenses = 0, Costs = 0, Interest = 0, FeeTax = 0, ExpenseTax = 0, CostTax = 0,
		};

		private static Records.Address Address(long Id, Records.PolymorphicObjectType ParentType, string Street) => new()
		{
			Id = Id, ParentId = ParentType == Records.PolymorphicObjectType.Contact ? 20 : 100, ParentType = ParentType, Type = Records.AddressType.Primary, Label = "Office",
			Street1 = Street, Street2 = "", Street3 = "", City = "Denver", PostalCode = "80202", Region = "CO", Country = "US", AttentionTo = "", Phone = "555-0199", Fax = "",
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { Contact(20, Records.ContactType.Person, "Dana Smith", "Dana", "Smith", "dana@home.test"), Contact(21, Records.ContactType.Company, "Acme Inc", "", "", "") }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { Matter(100, 20, "001", "Smith Divorce", null), Matter(101, 21, "002", "Acme Lease", new(2024, 6, 30)) }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Records.RateClass[] { new() { Id = 7, ReferenceCode = "STD", Subject = "Standard" }, new() { Id = 8, ReferenceCode = "PB", Subject = "Pro bono" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { Member(1, Records.RateClassMemberType.User, 2, 180, 2023), Member(2, Records.RateClassMemberType.Level, 1, 320, 2024), Member(3, Records.RateClassMemberType.Level, 9, 99, 2024), Member(4, Records.RateClassMemberType.User, 1, 0, 2024) with { RateClassId = 8 } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { Time(500, 100, 1.5m, "Drafted the petition"), Time(501, 101, 0.25m, "Reviewed the lease") }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Records.RateClassMatterOverride[] { new() { Id = 1, MatterId = 100, UserId = 1, RateClassCode = "PB" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { Expense(600, 100, 12.5m, "Copies"), Expense(601, 101, 40m, "Courier") }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { Invoice(900, 100, Records.InvoiceStatus.Posted, 450), Invoice(901, 101, Records.InvoiceStatus.Voided, 75) }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Records.ArTransaction_InvoicePayment[]
				{
					new() { Id = 1, Type = Records.ArTransactionType.Payment, ClientId = 20, MatterId = 100, UserId = 1, AllocationGroupId = 3, ArTransactionCategoryId = "CHK", Date = new(2024, 5, 1), Status = 1, Amount = 100, Notes = "", ReceivedFrom = "Dana Smith", CheckNumber = "1001" },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Records.InvoicePaymentAllocation[]
				{
					new() { Id = 1, ClientId = 20, MatterId = 100, UserId = 1, InvoiceId = 900, AllocationGroupId = 3, Time_Taxable = 0, Time_NonTaxable = 0, Expenses_Taxable = 0, Expenses_NonTaxable = 0, Fees_Taxable = 0, Fees_NonTaxable = 100, Costs_Taxable = 0, Costs_NonTaxable = 0, Interest = 0, Tax = 0 },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { Address(1, Records.PolymorphicObjectType.Contact, "1 Main St"), Address(2, Records.PolymorphicObjectType.Matter, "9 Court Rd") }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Records.EdiStyle[] { new() { Id = 30, Name = "Court", Style = [] }, new() { Id = 31, Name = "Insurer", Style = [] } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Records.EdiData[]
				{
					new() { Id = 1, ClientId = 20, MatterId = 100, MoneyValues = [1200m], DateValues = [], StringValues = [null, "CASE-77"] },
					new() { Id = 2, ClientId = 21, MatterId = 101, MoneyValues = [5m], DateValues = [], StringValues = [] },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new Records.MatterTrustAccountBalance[] { new() { Id = 100, MatterId = 100, Balance = 2500 }, new() { Id = 101, MatterId = 101, Balance = 0 } }.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryInclude_MakesUsersContactsMattersRatesActivitiesAndInvoices()
	{
		var Connection = new LegacyDatabaseConnection { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite };
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = Connection.ConnectionString, ConnectionType = DatabaseConnectionType.Sqlite },
		}), Store, new RunLog(), new Database { Connection = Connection });

		using var Context = Store.Connect();
		// The user categories; the users (an inactive one kept as inactive, the full name split
		// into its parts), the one with an office in it, and the one whose type code names a
		// category in that category.
		Assert.Equal([("1", "P", "Partner"), ("2", "A", "Associate")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject)).Order());
		Assert.Equal([("1", PacketStatus.Active, "Ann", "User", "ann@firm.test"), ("2", PacketStatus.Inactive, "Carl", "Lee", "")],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status, x.Final.FirstName, x.Final.LastName, x.Id == "1" ? x.Final.Email : "")).Order());
		Assert.Equal([("1", "1")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.UserCategory.Id)));
		Assert.Equal([("100", "Office,4"), ("1", "Office,4")], (await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.Office.Id)).OrderBy(x => x.Item1.Length < 3));

		// The contacts (a person and a company) with the note, e-mail and phones that they have,
		// and the postal address of a contact (an address of a matter gives nothing).
		Assert.Equal([("20", ContactPacketKind.Person, "Dana Smith"), ("21", ContactPacketKind.Corporation, "Acme Inc")],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.FullName)).Order());
		Assert.Equal(("20", "Prefers mail"), Assert.Single(await Context.DbSet<NotePacket>().ToListAsync()) is var Note ? (Note.Final.Parent.Id, Note.Final.Description.Text) : default);
		Assert.Equal(("20", "dana@home.test"), Assert.Single(await Context.DbSet<EmailAddressPacket>().ToListAsync()) is var Email ? (Email.Final.Parent.Id, Email.Final.Value) : default);
		Assert.Equal([("20", "555-0120"), ("20", "555-0199"), ("21", "555-0121")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		Assert.Equal(("20", "1 Main St", "Denver", "80202"), Assert.Single(await Context.DbSet<PostalAddressPacket>().ToListAsync()) is var Postal ? (Postal.Final.Parent.Id, Postal.Final.Street1, Postal.Final.City, Postal.Final.PostalCode) : default);

		// The matters (an open one and a closed one) with their clients, user participants in
		// their roles, the location field that one fills, and their trust balances.
		Assert.Equal([("100", "Smith Divorce", PacketStatus.Open, "20"), ("101", "Acme Lease", PacketStatus.Closed, "21")],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Status, x.Final.ClientContact.Id)).Order());
		Assert.Equal([("100", "1"), ("100", "2"), ("101", "1")], (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)).Order());
		Assert.Equal(("100", "Denver"), Assert.Single(await Context.DbSet<CustomFieldValuePacket>().ToListAsync(), x => x.Final.CustomFieldDefinition.Id == Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location)) is var Field ? (Field.Final.Parent.Id, Field.Final.Value) : default);

		// Each EDI style defines its eight money, eight date and twenty-four text fields on matters;
		// a matter's EDI values go to the fields of its style (a matter with no style gives none).
		// A value's parent is its matter, not its EDI row (whose id differs).
		var Definitions = await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync();
		Assert.Equal(80, Definitions.Count);
		Assert.Equal(40, Definitions.Count(x => x.Id.StartsWith(Frame.AggregateId(Module.DatabaseType.Dravonix, "30"))));
		Assert.Equal([(Frame.AggregateId(Module.DatabaseType.Dravonix, "30", "Money1"), "1200"), (Frame.AggregateId(Module.DatabaseType.Dravonix, "30", "String2"), "CASE-77")],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Where(x => x.Final.Parent.Id == "100" && x.Final.CustomFieldDefinition.Id!.StartsWith(Module.DatabaseType.Dravonix)).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());
		Assert.Equal(3, await Context.DbSet<CustomFieldValuePacket>().CountAsync());
		Assert.Equal([("100", 2500m), ("101", 0m)], (await Context.DbSet<GlActivityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Amount)).Order());

		// The rate classes: a user member, and a level member for each user of its category (a
		// level that names no category gives nothing); a matter with an override gets a rate
		// class of its own under its default one, and each matter is assigned its class.
		Assert.Equal(["7", "7,100", "8"], (await Context.DbSet<RateClassPacket>().ToListAsync()).Select(x => x.Id).Order());
		Assert.Equal([("7", "1", 320m), ("7", "2", 180m), ("7,100", "1", 0m), ("8", "1", 0m)],
			(await Context.DbSet<RateClassParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.RateClass.Id, x.Final.Participant.Id, x.Final.HourlyRate)).Order());
		Assert.Equal([("100", "7,100"), ("101", "7")], (await Context.DbSet<RateClassAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.AssignedTo.Id, x.Final.RateClass.Id)).Order());

		// The time entries with their billed durations and totals, each tagged with its phase code.
		Assert.Equal([("500", "100", TimeSpan.FromHours(1.5), 450m), ("501", "101", TimeSpan.FromHours(0.25), 75m)],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Duration, x.Final.Total.Override)).Order());
		Assert.Equal([("600", "100", 12.5m), ("601", "101", 40m)], (await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.Total.Override)).Order());
		Assert.Equal([("500", "L100"), ("501", "L100"), ("600", "E101"), ("601", "E101")], (await Context.DbSet<ActivityTagRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.RelatedTo.Id, x.Final.ActivityTag.Id)).Order());

		// The invoices (a posted one less its payment, a voided one), each related to its client and
		// its matter; the payment, and its allocation to the invoice.
		Assert.Equal([("900", PacketStatus.Final, 450m, 350m), ("901", PacketStatus.Deleted, 75m, 75m)],
			(await Context.DbSet<ArInvoicePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Status, x.Final.Total.Override, x.Final.Outstanding.Override)).Order());
		Assert.Equal([("900", "100"), ("900", "20"), ("901", "101"), ("901", "20")], (await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.ArInvoice.Id, x.Final.RelatedTo.Id)).Order());
		var Payment = Assert.Single(await Context.DbSet<ArPaymentPacket>().ToListAsync());
		Assert.Equal(("1001", "Dana Smith", 100m), (Payment.Final.ReferenceCode, Payment.Final.Subject, Payment.Final.Amount));
		Assert.Equal(("900", Payment.Id, 100m), Assert.Single(await Context.DbSet<ArPaymentAllocationPacket>().ToListAsync()) is var Allocation ? (Allocation.Final.ArInvoice.Id, Allocation.Final.ArInvoicePayment.Id, Allocation.Final.Amount) : default);
	}
}
