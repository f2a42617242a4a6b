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
			{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.TimeKeeper>() },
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
}
