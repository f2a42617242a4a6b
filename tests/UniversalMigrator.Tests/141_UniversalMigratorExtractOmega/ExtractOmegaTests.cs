using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Omega;
using Matter = UniversalMigrator.Extract.Omega.Legacy.Matter;

namespace UniversalMigrator.Tests.Extract.Omega;

/// <summary>
/// The Omega extractor. The client links, expense entries and the matter lookups and invoice links
/// they use are read by queries in a text table that is not in this repository, so their rows are
/// put in place of those queries; a real run stops at those queries.
/// </summary>
public sealed class ExtractOmegaTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Rows) => Rows.ToAsyncEnumerable();

		private static ExpenseActivity Expense(long Id, ActivityStatus Status) => new()
		{
			Id = Id, ActivityEntryStatus = Status, ExpenseActivityTemplateId = "7", FixedMatterId = 100, Units = 2m, Total_Override = 40m,
			Date = new(2024, 3, 1), Subject = "Copies", ActivityCode = null, TaskCode = null, IsWrittenOff = false,
		};

		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (_, _, _) => Rows(new ContactClient { Id = 1, ContactId = 55, ClientId = 9 }) },
			{ (_, _, _) => Rows(new Matter
			{
				Id = "M1", TypeOfLaw = "Family", MatterType = "", Fixed_Matter_Id = 100, ReferenceCode = "0001", Subject = "Smith divorce", Description = "",
				ClientId = 9, BillingAttorney_Id = null, OriginatingAttorney_Id = null, ResponsibleAttorney_Id = null,
				Billing_Comment_1 = null, Billing_Comment_2 = null, Billing_Comment_3 = null, Billing_Comment_4 = null, Billing_Comment_5 = null, Billing_Comment_6 = null,
				Note_1 = null, Note_2 = null, Note_3 = null, Note_4 = null, Created_ById = null, Updated_ById = null,
				Date_Opened = new(2024, 1, 2), Date_ReOpened = null, Date_Closed = null, Created_At = null, Updated_At = null,
			}) },
			{ (_, _, _) => Rows(new MatterLookup { Id = "M1", Fixed_MatterLookup_Id = 100 }) },
			{ (_, _, _) => Rows(new InvoiceRelatedExpenseActivity { Id = (31, 1), InvoiceId = 31, ExpenseActivityId = 1 }) },
			{ (_, _, _) => Rows(Expense(1, ActivityStatus.Invoiced), Expense(2, ActivityStatus.PrintedBill), Expense(3, ActivityStatus.WrittenOff)) },
		};
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_Matter = new() { Include = true },
		Include_ExpenseActivity = new(Billed: new() { Include = true }, Unbilled: new() { Include = true }),
	};

	[Fact]
	public async Task Extract_MattersAndExpensesByInvoice()
	{
		var Options = this.Options;
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ExpenseActivityAgent>()));

		using var Context = Store.Connect();
		// The matter's client is the contact that its client file links to.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("M1", "55", "Family"), (Matter.Id, Matter.Final.ClientContact.Id, Matter.Final.PracticeArea.Id));

		// An invoiced entry points at its invoice, a billed one without an invoice at a placeholder
		// keyed by its status, and a written-off one is written off; all hang under the matter.
		var Expenses = (await Context.DbSet<ExpenseActivityPacket>().ToListAsync())
			.Select(x => (Invoice: x.Final.ArInvoice.Id, x.Final.Status, Parent: x.Final.Parent.Id, x.Final.Unit.Count)).ToList();
		Assert.Equal(3, Expenses.Count);
		Assert.Contains(("31", PacketStatus.Draft, "M1", 2m), Expenses);
		Assert.Contains(Expenses, x => x.Invoice != "31" && x.Invoice.Contains(nameof(ActivityStatus.PrintedBill)) && x.Status == PacketStatus.Draft);
		Assert.Contains(Expenses, x => x.Status == PacketStatus.WrittenOff && x.Parent == "M1");
	}
}
