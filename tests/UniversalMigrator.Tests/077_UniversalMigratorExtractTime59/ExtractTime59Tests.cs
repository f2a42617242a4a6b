using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Matter = UniversalMigrator.Connectivity.Time59.Legacy.Matter;
using Module = UniversalMigrator.Extract.Time59;

namespace UniversalMigrator.Tests.Extract.Time59;

/// <summary>
/// The Time59 extractor. Its exports are CSV files, whose database provider is not available here,
/// so the users, contacts, contact notes, time entries and the expense, expense template and fee
/// entries are read by the exports' own record parsers from a SQLite database the test builds (the
/// tables their queries name); the text snippet, matter, matter note, invoice, invoice item,
/// payment and payment allocation queries are in text tables that are not in this repository, so
/// those rows are handed in place. The agents run through the engine's own phases into the store.
/// </summary>
public sealed class ExtractTime59Tests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"time59-{Guid.NewGuid():N}.sqlite");

	public ExtractTime59Tests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE user (UserId, FirstName, LastName, UserName, Password, Email, Phone_Work, Phone_Fax);
			INSERT INTO user VALUES (7, 'Ann', 'Lee', 'alee', '', 'ann@lee.test', '555-0100', ''), (8, 'Bob', 'Ray', 'bray', '', 'bob@ray.test', '', '');
			CREATE TABLE contact (IDINTContactsID, IDINTUserID, FullName, PointOfContact, Phone_Work, Phone_Fax, Phone_Cell, Email,
				BillingAddress1_To1, BillingAddress1_To2, BillingAddress1_Street1, BillingAddress1_Street2, BillingAddress1_City,
				BillingAddress1_Region, BillingAddress1_PostalCode, BillingAddress1_Country, BillingAddress1_Other, IsActive, "Group", LedesClientId);
			INSERT INTO contact VALUES
				(1, 7, 'Smith Holdings', 'John Smith', '555-0111', '', '', 'office@smith.test', 'Accounts', '', '1 Main St', '', 'Springfield', 'IL', '62701', 'US', '', 1, 'Corporate', ''),
				(2, 7, 'Old Client', '', '', '', '555-0222', 'old@client.test', '', '', '2 Elm St', '', 'Peoria', 'IL', '61602', 'US', '', 0, 'Private', '');
			CREATE TABLE contact_notes (IDContactsID, ClientID, Description);
			INSERT INTO contact_notes VALUES (11, 1, 'Pays late'), (12, 2, 'Moved away');
			CREATE TABLE activity (ActivityId, UserId, ContactId, MatterId, TimekeeperId, Date, Description, Overriden, Taxable, Free, TimerUserId, Timestamp, Duration, Utbms_Activity, Utbms_Task);
			INSERT INTO activity VALUES (30, 7, 1, 20, 0, '2024-03-01', 'Drafting', 250.75, 0, 0, 0, 1, 90, '', ''), (31, 8, 2, 21, 0, '2024-03-02', 'Filing', 100, 0, 0, 0, 1, 30, '', '');
			CREATE TABLE ExpenseActivityTemplate (ExpenseActivityTemplateID, UserID, Subject, Description, UnitPrice, Timestamp);
			INSERT INTO ExpenseActivityTemplate VALUES (60, 7, 'Copies', 'Photocopies', 1, 1), (61, 7, 'Postage', 'Stamps', 2, 1);
			CREATE TABLE ExpenseActivity (ExpenseActivityID, UserID, ClientID, MatterID, ExpDate, ExpenseActivityTemplateID, Description, Quantity, UnitPrice, Total_Override, IsTaxable, TimerUserID, Timestamp, UTBMS_Expense);
			INSERT INTO ExpenseActivity VALUES (70, 7, 1, 20, '2024-03-03', 60, 'Copies of lease', 10, 1, 10, 0, 0, 1, ''), (71, 8, 2, 21, '2024-03-04', 61, 'Stamps', 2.5, 0.6, 1.5, 0, 0, 1, '');
			CREATE TABLE FeeActivity (FeeActivityID, InvoiceID, MatterID, MatterDescription, FeeRate, Description, Timestamp);
			INSERT INTO FeeActivity VALUES (80, 50, 20, 'Lease', 300, 'Flat fee', 1), (81, 51, 21, 'Will', 150, 'Review fee', 1);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private string Db => $"Data Source={Source}";

	private static IAsyncEnumerable<T> Rows<T>(params T[] Items) => Items.ToAsyncEnumerable();

	// The exports read from the test's database by their own parsers.
	private sealed class Users(string Db) : UserCsvQuery
	{
		protected override IAsyncEnumerable<User> GetValuesAsync(CancellationToken Token) => User.ListAsync(Db, DatabaseConnectionType.Sqlite, Token);
	}

	private sealed class Contacts(string Db) : ContactCsvCache
	{
		protected override IAsyncEnumerable<Contact> GetValuesAsync() => Contact.ListAsync(Db, DatabaseConnectionType.Sqlite);
	}

	private sealed class ContactNotes(string Db) : ContactNoteCsvQuery
	{
		protected override IAsyncEnumerable<ContactNote> GetValuesAsync(CancellationToken Token) => ContactNote.ListAsync(Db, DatabaseConnectionType.Sqlite, Token);
	}

	private sealed class TimeActivities(string Db) : TimeActivityCsvQuery
	{
		protected override IAsyncEnumerable<TimeActivity> GetValuesAsync(CancellationToken Token) => TimeActivity.ListAsync(Db, DatabaseConnectionType.Sqlite, Token);
	}

	private sealed class ExpenseTemplates(string Db) : ExpenseActivityTemplateCsvQuery
	{
		protected override IAsyncEnumerable<ExpenseActivityTemplate> GetValuesAsync(CancellationToken Token) => ExpenseActivityTemplate.ListAsync(Db, DatabaseConnectionType.Sqlite, Token);
	}

	private sealed class Expenses(string Db) : ExpenseActivityCsvQuery
	{
		protected override IAsyncEnumerable<ExpenseActivity> GetValuesAsync(CancellationToken Token) => ExpenseActivity.ListAsync(Db, DatabaseConnectionType.Sqlite, Token);
	}

	private sealed class Fees(string Db) : FeeActivityCsvQuery
	{
		protected override IAsyncEnumerable<FeeActivity> GetValuesAsync(CancellationToken Token) => FeeActivity.ListAsync(Db, DatabaseConnectionType.Sqlite, Token);
	}

	// The exports whose queries are not in this repository, handed in place.
	private sealed class TextSnippets : TextSnippetCsvQuery
	{
		protected override IAsyncEnumerable<TextSnippet> GetValuesAsync(CancellationToken Token) => Rows(
			new TextSnippet { Id = 90, UserId = 7, Abbreviation = "tc", Expansion = "Telephone call", Timestamp = 1 },
			new TextSnippet { Id = 91, UserId = 8, Abbreviation = "lm", Expansion = "Left message", Timestamp = 1 });
	}

	private sealed class Matters : MatterCsvQuery
	{
		private static Matter Row(long Id, long ContactId, long UserId, string Subject, bool IsActive) => new()
		{
			Id = Id, ContactId = ContactId, UserId = UserId, Subject = Subject, Description = $"{Subject} matter", Rate = 200, IsActive = IsActive, QuickbooksAccount = "", Timestamp = 1,
		};

		protected override IAsyncEnumerable<Matter> GetValuesAsync(CancellationToken Token) => Rows(Row(20, 1, 7, "Lease", true), Row(21, 2, 8, "Will", false));
	}

	private sealed class MatterNotes : MatterNoteCsvQuery
	{
		protected override IAsyncEnumerable<MatterNote> GetValuesAsync(CancellationToken Token) => Rows(
			new MatterNote { Id = 25, MatterId = 20, Description = "Signed" }, new MatterNote { Id = 26, MatterId = 21, Description = "Drafted" });
	}

	private sealed class Invoices : InvoiceCsvQuery
	{
		private static Invoice Row(long Id, long ContactId, decimal Total) => new()
		{
			Id = Id, UserId = 7, ContactId = ContactId, ReferenceCode = $"INV-{Id}", Date_Till = new(2024, 3, 31), Date_Due = new(2024, 4, 30), Subject = $"Invoice {Id}", Description = "", Total = Total, Timestamp = 1,
		};

		protected override IAsyncEnumerable<Invoice> GetValuesAsync(CancellationToken Token) => Rows(Row(50, 1, 560), Row(51, 2, 256));
	}

	/// <summary>
	/// The first time entry and expense are billed on the first invoice; the second pair stays
	/// unbilled.
	/// </summary>
	private sealed class InvoiceItems : InvoiceItemCsvCache
	{
		protected override IAsyncEnumerable<InvoiceItem> GetValuesAsync() => Rows(
			new InvoiceItem { Id = 55, InvoiceId = 50, TimeActivityId = 30, ExpenseActivityId = null, Timestamp = 1 },
			new InvoiceItem { Id = 56, InvoiceId = 50, TimeActivityId = null, ExpenseActivityId = 70, Timestamp = 1 });
	}

	private sealed class Payments : PaymentCsvCache
	{
		private static Payment Row(long Id, PaymentType Type, decimal Amount, decimal Unapplied = 0) => new()
		{
			Id = Id, UserId = 7, ContactId = 1, Type = Type, Date = new(2024, 3, 2), ReferenceCode = $"P-{Id}",
			Amount = Amount, Amount_Unapplied = Unapplied, Amount_Refund = 0, Amount_Disbursement = 0, Timestamp = 1,
		};

		protected override IAsyncEnumerable<Payment> GetValuesAsync() => Rows(Row(40, PaymentType.Check, 100, 25), Row(41, PaymentType.CashRefund, 20), Row(42, PaymentType.MoveIn, 5), Row(43, PaymentType.WriteOff, 1));
	}

	/// <summary>
	/// The first payment applied to both invoices; an allocation on no invoice makes nothing.
	/// </summary>
	private sealed class PaymentAllocations : PaymentAllocationCsvCache
	{
		private static PaymentAllocation Row(long Id, long? InvoiceId, decimal Amount) => new()
		{
			Id = Id, PaymentId = 40, InvoiceId = InvoiceId, Amount_Applied = Amount, Amount_Refund = 0, Amount_Disbursement = 0, Date = new(2024, 3, 2), ReferenceCode = "",
			TransactionDate = null, Timestamp = 1, Action = PaymentDetailAction.Payment,
		};

		protected override IAsyncEnumerable<PaymentAllocation> GetValuesAsync() => Rows(Row(45, 50, 60), Row(46, 51, 15), Row(47, null, 5));
	}

	private object[] StandIns =>
	[
		new Users(Db) { ApiClients = new() }, new Contacts(Db) { ApiClients = new() }, new ContactNotes(Db) { ApiClients = new() }, new TimeActivities(Db) { ApiClients = new() },
		new ExpenseTemplates(Db) { ApiClients = new() }, new Expenses(Db) { ApiClients = new() }, new Fees(Db) { ApiClients = new() }, new TextSnippets { ApiClients = new() },
		new Matters { ApiClients = new() }, new MatterNotes { ApiClients = new() }, new Invoices { ApiClients = new() }, new InvoiceItems { ApiClients = new() },
		new Payments { ApiClients = new() }, new PaymentAllocations { ApiClients = new() },
	];

	[Fact]
	public async Task Extract_UsersContactsMattersActivitiesInvoicesAndPayments()
	{
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions()), Store, new RunLog(), StandIns);

		using var Context = Store.Connect();
		Assert.Equal([("7", "Lee", "alee"), ("8", "Ray", "bray")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.LastName, x.Final.UserName)).Order());
		Assert.Equal([("90", "tc", "7"), ("91", "lm", "8")], (await Context.DbSet<TextSnippetPacket>().ToListAsync()).Join(await Context.DbSet<TextSnippetAssignedToEntityPacket>().ToListAsync(),
			x => x.Id, x => x.Final.TextSnippet.Id, (x, y) => (x.Id, x.Final.ReferenceCode, y.Final.AssignedTo.Id)).Order());

		// The company, its point of contact (a contact of its own, linked as employee) and the
		// inactive client, kept as deleted; each group is a category its contacts take part in.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Final.FullName).ToList();
		Assert.Equal([("John Smith", PacketStatus.Active), ("Old Client", PacketStatus.Deleted), ("Smith Holdings", PacketStatus.Active)], Contacts.Select(x => (x.Final.FullName, x.Final.Status)));
		var Link = Assert.Single(await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync());
		Assert.Equal(("1", Contacts[0].Id), (Link.Final.Parent.Id, Link.Final.Child.Id));
		Assert.Equal([("1", "555-0111"), ("2", "555-0222")], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		Assert.Equal([("1", "office@smith.test"), ("2", "old@client.test")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		Assert.Equal([("1", "Accounts", "Springfield"), ("2", "", "Peoria")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.AttentionTo ?? "", x.Final.City)).Order());
		Assert.Equal(["Corporate", "Private"], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		Assert.Equal([("Corporate", "1"), ("Private", "2")], (await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.ContactCategory.Id, x.Final.Participant.Id)).Order());

		// Matters (the inactive one archived) with their users, and the notes of contacts and
		// matters.
		Assert.Equal([("20", "Lease", PacketStatus.Active), ("21", "Will", PacketStatus.Archived)], (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Status)).Order());
		Assert.Equal([("20", "7"), ("21", "8")], (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("1", MigrationDbContextTables.ContactPacket, "Pays late"), ("2", MigrationDbContextTables.ContactPacket, "Moved away"), ("20", MigrationDbContextTables.MatterPacket, "Signed"), ("21", MigrationDbContextTables.MatterPacket, "Drafted")],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Parent.Type, x.Final.Description.Text)).Order());

		// Time entries and expenses on their matters, against the invoice that bills them or none
		// (an unbilled expense under the literal invoice id "unknown"), their amounts with the
		// fractions; fees against their invoices; the expense templates.
		Assert.Equal([("20", "50", "Drafting", 250.75m, TimeSpan.FromMinutes(90)), ("21", "", "Filing", 100m, TimeSpan.FromMinutes(30))],
			(await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.ArInvoice.Id ?? "", x.Final.Description, x.Final.Total.Override, x.Final.Duration)).Order());
		Assert.Equal([("20", "50", "Copies of lease", "60", 10m, 1m, 10m), ("21", "unknown", "Stamps", "61", 2.5m, 0.6m, 1.5m)],
			(await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.Description, x.Final.ExpenseActivityTemplate.Id, x.Final.Unit.Count, x.Final.Unit.Rate, x.Final.Total.Override)).Order());
		Assert.Equal([("60", "Copies"), ("61", "Postage")], (await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal([("20", "50", "Flat fee"), ("21", "51", "Review fee")], (await Context.DbSet<FeeActivityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.Description)).Order());

		// Invoices with their clients; each payment is a receivable payment whose kind follows its
		// type (a refund takes its method's kind, moves share one, a type the agent does not list
		// takes the refund kind); the allocations on an invoice join the payment to it; the
		// unapplied rest is a balance of the paying client.
		Assert.Equal([("50", "INV-50", "1"), ("51", "INV-51", "2")], (await Context.DbSet<ArInvoicePacket>().ToListAsync()).Join(await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync(),
			x => x.Id, x => x.Final.ArInvoice.Id, (x, y) => (x.Id, x.Final.ReferenceCode, y.Final.RelatedTo.Id)).Order());
		Assert.Equal([("40", PaymentPacketKind.Check, 100m, "P-40"), ("41", PaymentPacketKind.Cash, 20m, "P-41"), ("42", "Move", 5m, "P-42"), ("43", PaymentPacketKind.Refund, 1m, "P-43")],
			(await Context.DbSet<ArPaymentPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Kind, x.Final.Amount, x.Final.ReferenceCode)));
		Assert.Equal([("40", "50", 60m), ("40", "51", 15m)], (await Context.DbSet<ArPaymentAllocationPacket>().ToListAsync()).Select(x => (x.Final.ArInvoicePayment.Id, x.Final.ArInvoice.Id, x.Final.Amount)).Order());
		Assert.Equal(("1", MigrationDbContextTables.ContactPacket, 25m), Assert.Single((await Context.DbSet<GlActivityPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Parent.Type, x.Final.Amount))));
	}
}
