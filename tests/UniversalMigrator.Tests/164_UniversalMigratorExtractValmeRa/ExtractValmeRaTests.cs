using Autofac;
using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ValmeRa;
using Legacy = UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Tests.Extract.ValmeRa;

/// <summary>
/// The ValmeRa extractor, run through its engine's own phases and options below the licence
/// check. The part's queries are in text tables that are not in this repository, so the rows are
/// handed to the legacy database in place of them (the record types the test leaves empty give no
/// rows).
/// </summary>
public sealed class ExtractValmeRaTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// The engine's own phases, as its run lists them after the project is created.
	/// </summary>
	private sealed class Engine : Module.MigrationEngine
	{
		public IMigrationEnginePhase[] Phases => [.. GetCustomMigrationEnginePhases()];
	}

	private static Legacy.Invoice Invoice(long Id, Legacy.InvoiceType Type, decimal Amount, bool IsReversed = false) => new()
	{
		Id = Id, MatterId = 7, BillNumber = "B-1", GLAccountId = "", GLToAccountId = "", LinkedId = null, ReferenceCode = $"I-{Id}",
		Issued_At = new(2024, 5, Id > 1 ? 2 : 1), Description = "", IsBillable = true, InvoiceType = Type, InvoiceSubType = Legacy.InvoiceSubType.Unknown,
		IsReversed = IsReversed, Amount = Amount, Disb = 0, Tax1 = 0, Tax2 = 0, PaymentType = "CHQ",
		Created_At = new(2024, 5, (int)Id), Created_ById = 3, Updated_At = null,
	};

	private static Legacy.GLMaster GL(long Id, Legacy.GLBankType Type, bool IsActive) => new()
	{
		Id = Id, GLBankType = Type, RecordType = Legacy.RecordType.Asset, IsActive = IsActive, ReferenceCode = $"GL{Id}", Subject = $"Account {Id}",
	};

	private static Legacy.TimeKeeper TimeKeeper(long Id, string ReferenceCode, string FirstName, string LastName, bool IsActive, bool IsDeleted, decimal BillRate) => new()
	{
		Id = Id, IsActive = IsActive, IsDeleted = IsDeleted, ReferenceCode = ReferenceCode, Department = "", TimeKeeperPosition = Legacy.TimeKeeperPosition.Unknown_P,
		Initials = "", FirstName = FirstName, LastName = LastName, Email = $"{FirstName}@firm.test", BillRate = BillRate, CostRate = 0, Created_At = new(2020, 1, 2),
	};

	private static Legacy.TrustTransaction1 Trust(long Id, Legacy.TrustTransaction1Type Type, Legacy.TrustTransactionPeriod Period, string GLAccount, decimal Total, bool IsReversed = false) => new()
	{
		Id = Id, TransactionStatus = Legacy.TransactionStatus.Billed, ReferenceCode = $"TT-{Id}", IsReversed = IsReversed, MatterId = 7, TemplateId = null, LinkedId = null,
		BillNumber = "", Date = new(2024, 6, 1), Total_Override = Total, Subject = $"Deposit {Id}", Description = "Into trust", IsBillable = false, TimeKeeperReferenceCode = "JD",
		Created_At = new(2024, 6, 1), Created_ById = 3, Updated_At = null, TrustTransaction1Type = Type, TrustTransactionSubType = Legacy.TrustTransactionSubType.Unknown_1,
		TrustTransactionPeriod = Period, GLAccountReferenceCode = GLAccount,
	};

	private sealed class Database : Module.Legacy.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (Connection, Type, Token) => new[] { GL(1, Legacy.GLBankType.Operating, true), GL(2, Legacy.GLBankType.Class, false) }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Invoice(1, Legacy.InvoiceType.Bill, 125),
				Invoice(2, Legacy.InvoiceType.Payment, -100),
				Invoice(3, Legacy.InvoiceType.Bill, 999, IsReversed: true),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { new Legacy.PaymentType { Id = 1, IsActive = true, ReferenceCode = "CHQ", Subject = "Cheque" } }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { TimeKeeper(5, "JD", "Jane", "Doe", IsActive: true, IsDeleted: false, BillRate: 200), TimeKeeper(6, "RR", "Rick", "Roe", IsActive: true, IsDeleted: true, BillRate: 0) }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[]
			{
				Trust(10, Legacy.TrustTransaction1Type.CheckDeposit, Legacy.TrustTransactionPeriod.Regular, "GL1", 50),
				Trust(11, Legacy.TrustTransaction1Type.InvoicePayment, Legacy.TrustTransactionPeriod.Term, "GL1", 70),
				Trust(12, Legacy.TrustTransaction1Type.ETransferDeposit, Legacy.TrustTransactionPeriod.Term, "GL9", 30, IsReversed: true),
			}.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { new Legacy.TimeEntry
			{
				Id = 40, TransactionStatus = Legacy.TransactionStatus.Billed, ReferenceCode = "T-40", IsReversed = false, MatterId = 7, TemplateId = null,
				LinkedId = null, BillNumber = "B-1", Date = new(2024, 4, 30), Total_Override = 150, Subject = "Draft brief", Description = "",
				IsBillable = true, TimeKeeperReferenceCode = "JD", Created_At = null, Created_ById = 3, Updated_At = null,
				DurationHours = TimeSpan.FromHours(1.5), HourlyRate = 100,
			} }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.ClientMatter>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.CommonNote>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.CommonTemplate>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.Contact>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.ContactCategoryMajorClient>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.ContactCategory_Role>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.ContactCategory_Type>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.CustomFieldDefinition>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.CustomFieldValue>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.EntityParticipatingEntity>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.ExpenseEntry>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.PracticeArea>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.TaskAndCalendarEntry>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.TaskAndCalendarEntryTemplate>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.TaxRegionPreset>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.TrustTransaction2>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.TrustTransaction3>() },
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.Vendor>() },
		};
	}

	[Fact]
	public async Task Extract_LedgerInvoicesPaymentsAndTime()
	{
		await EngineRun.RunAsync(new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "America/Toronto" },
			Include_GlCategory = new() { Include = true },
			Include_GlBankAccount = new() { Include = true },
			Include_ArInvoice = new() { Include = true },
			Include_ArPayment = new() { Include = true },
			Include_TimeActivity = new(Billed: new() { Include = true }),
		}, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.Legacy.LegacyDatabase>().InstancePerLifetimeScope(),
			[IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()), .. new Engine().Phases]);

		using var Context = Store.Connect();
		// Both ledger accounts are categories, the inactive one as a draft; a class account gets no
		// bank account.
		Assert.Equal([("GL1", PacketStatus.Active), ("GL2", PacketStatus.Draft)],
			(await Context.DbSet<GlCategoryPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).Select(x => (x.Final.ReferenceCode, x.Final.Status)));
		Assert.Equal(["GL1"], (await Context.DbSet<GlBankAccountPacket>().ToListAsync()).Select(x => x.Final.ReferenceCode));

		// One invoice for the matter and bill number: the reversed row is left out, the total
		// counts the bill alone and the balance takes the payment off.
		var ArInvoice = Assert.Single(await Context.DbSet<ArInvoicePacket>().ToListAsync());
		Assert.Equal(("I-1", 125m, 25m), (ArInvoice.Final.ReferenceCode, ArInvoice.Final.Total.Override, ArInvoice.Final.Outstanding.Override));

		// Every invoice row becomes a refund whose kind comes from its payment type.
		var Payments = (await Context.DbSet<ArPaymentPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).ToList();
		Assert.Equal([("I-1", -125m, "CHQ-Cheque", PacketStatus.Active), ("I-2", 100m, "CHQ-Cheque", PacketStatus.Active), ("I-3", -999m, "CHQ-Cheque", PacketStatus.Deleted)],
			Payments.Select(x => (x.Final.ReferenceCode, x.Final.Amount, x.Final.Kind, x.Final.Status)));

		// The time entry is billed on that invoice.
		var Time = Assert.Single(await Context.DbSet<TimeActivityPacket>().ToListAsync());
		Assert.Equal(("T-40", ArInvoice.Id, TimeSpan.FromHours(1.5), 150m), (Time.Final.ReferenceCode, Time.Final.ArInvoice.Id, Time.Final.Duration, Time.Final.Total.Override));
	}

	[Fact]
	public async Task Extract_TimeKeepersAndCheckTransactions()
	{
		await EngineRun.RunAsync(new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "America/Toronto" },
			Include_GlCategory = new() { Include = true },
			Include_User = new() { Include = true },
			Include_RateClass = new() { Include = true },
			Include_RateClassParticipatingUser = new() { Include = true },
			Include_GlTransaction = new() { Include = true },
			Include_GlActivity = new() { Include = true },
		}, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.Legacy.LegacyDatabase>().InstancePerLifetimeScope(),
			[IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()), .. new Engine().Phases]);

		using var Context = Store.Connect();
		// Each timekeeper is a user; a deleted one is thrown away whatever its activity says.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).ToList();
		Assert.Equal([("JD", "Jane", "Doe", "Jane@firm.test", "Unknown_P", PacketStatus.Active), ("RR", "Rick", "Roe", "Rick@firm.test", "Unknown_P", PacketStatus.Deleted)],
			Users.Select(x => (x.Final.ReferenceCode, x.Final.FirstName, x.Final.LastName, x.Final.Email, x.Final.Title, x.Final.Status)));
		Assert.Equal(Users[0].Id, Users[0].Final.Id);

		// Only a timekeeper with a bill rate gets a rate class of its own, under the user's id, and
		// takes part in it at that rate.
		var RateClass = Assert.Single(await Context.DbSet<RateClassPacket>().ToListAsync());
		Assert.Equal((Users[0].Id, "Jane-Doe-200"), (RateClass.Id, RateClass.Final.Subject));
		var Member = Assert.Single(await Context.DbSet<RateClassParticipatingEntityPacket>().ToListAsync());
		Assert.Equal((200m, Users[0].Id, Users[0].Id, MigrationDbContextTables.UserPacket), (Member.Final.HourlyRate, Member.Final.RateClass.Id, Member.Final.Participant.Id, Member.Final.Participant.Type));

		// A cheque deposit and a reversed e-transfer become ledger transactions; a payment of a term
		// period gives nothing. The activity takes the amount off and books it on the account of its
		// reference code, a bank account as well when the account is one; an unknown account is
		// named Unknown.
		var Transactions = (await Context.DbSet<GlTransactionPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).ToList();
		Assert.Equal([("TT-10", "Deposit 10", PacketStatus.Unbilled), ("TT-12", "Deposit 12", PacketStatus.Garbage)],
			Transactions.Select(x => (x.Final.ReferenceCode, x.Final.Subject, x.Final.Status)));
		var Account = (await Context.DbSet<GlCategoryPacket>().ToListAsync()).Single(x => x.Final.ReferenceCode == "GL1");
		var Activities = (await Context.DbSet<GlActivityPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).ToList();
		Assert.Equal([("TT-10", -50m, Account.Id, Account.Id, Transactions[0].Id), ("TT-12", -30m, "Unknown", "Unknown", Transactions[1].Id)],
			Activities.Select(x => (x.Final.ReferenceCode, x.Final.Amount, x.Final.GlCategory.Id, x.Final.GlBankAccount.Id, x.Final.GlTransaction.Id)));
		Assert.Equal(MigrationDbContextTables.MatterPacket, Activities[0].Final.Parent.Type);
	}
}
