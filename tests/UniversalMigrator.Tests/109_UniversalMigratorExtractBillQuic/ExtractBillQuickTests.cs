using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.BillQuick.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using LegacyDatabase = UniversalMigrator.Extract.BillQuick.LegacyDatabase;
using Module = UniversalMigrator.Extract.BillQuick;

namespace UniversalMigrator.Tests.Extract.BillQuick;

/// <summary>
/// The BillQuick extractor. Its queries and column names sit in text tables that are not in this
/// repository, so the legacy database hands the agents rows given as records, in place of its
/// readers; the agents convert them as a run does.
/// </summary>
public sealed class ExtractBillQuickTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private sealed class Rows : LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
			{
				new UserCategory { Id = "A", Subject = "Partners", IsInactive = false, Updated_At = new DateOnly(2024, 1, 2) },
				new UserCategory { Id = "B", Subject = "Retired", IsInactive = true, Updated_At = null },
			}.ToAsyncEnumerable() },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
			{
				new UserCategoryDetail { Id = "1", GroupId = "A", MemberId = "E7", IsInactive = false, Updated_At = null },
				new UserCategoryDetail { Id = "2", GroupId = "B", MemberId = "E8", IsInactive = true, Updated_At = null },
			}.ToAsyncEnumerable() },
		};
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Include_UserCategory = new() { Include = true },
		Include_UserCategoryParticipatingUser = new() { Include = true },
	};

	[Fact]
	public async Task Extract_UserCategoriesAndTheirMembers()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			x => x.RegisterInstance(new Rows { Connection = new() { ConnectionString = "", ConnectionType = DatabaseConnectionType.Sqlite } }).As<LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<UserCategoryAgent>(),
				IMigrationEngineActions.InvokeAgent<UserCategoryDetailAgent>()));

		using var Context = Store.Connect();
		// An inactive category is archived, and an inactive membership obsolete; each member is
		// the user of its employee id, in the category of its group.
		var Categories = (await Context.DbSet<UserCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Subject, x.Final.Status));
		Assert.Equal([("Partners", PacketStatus.Active), ("Retired", PacketStatus.Archived)], Categories);
		var Members = (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id, x.Final.Status));
		Assert.Equal([
			(Frame.PrefixId("EEOCategory.EEOCategory", "A"), Frame.PrefixId("EmployeeInfo.EmployeeID", "E7"), PacketStatus.Active),
			(Frame.PrefixId("EEOCategory.EEOCategory", "B"), Frame.PrefixId("EmployeeInfo.EmployeeID", "E8"), PacketStatus.Obsolete)], Members);
	}
	/// <summary>
	/// An expense entry as the legacy reader gives it: its expense type, invoice status and approval
	/// carry the stored codes of their enums.
	/// </summary>
	private static ExpenseEntry Expense(string Id, string TransactionId, bool IsReimbursable) => new()
	{
		Id = Id, EmployeeId = "E7", MatterId = "M1", ApprovedBy_UserId = "", TemplateId = "T1", TransactionId = TransactionId,
		Units = 2m, UnitPrice = 12.5m, TotalOverride = 25m, IncomeAccountId = "", ExpenseAccountId = "",
		InvoiceStatus = InvoiceStatus.Posted, InvoiceApprovalStatus = InvoiceApprovalStatus.Final,
		ExpenseType = ExpenseType.Disbursements, Date = new DateOnly(2024, 3, 4), DisplayOrder = 1, Description = "Courier " + Id, Memo = "",
		IsPaid = false, DatePaid = null, IsBillable = true, IsReimbursable = IsReimbursable, PurchaseTaxRate = 0m, CurrencyId = "",
		Custom_Expense_Flag1 = "", Custom_Expense_Flag2 = "", Custom_Expense_Flag3 = "", Custom_Expense_Tax1 = "", Custom_Expense_Tax2 = "",
		Custom_Expense_Tax3 = "", Custom_Expense_Other1 = "", Custom_Expense_Other2 = "", Custom_Expense_Other3 = "",
		Created_At = new DateOnly(2024, 3, 4), Updated_At = null,
	};

	private sealed class Expenses : LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
			{
				Expense("X1", "INV1", IsReimbursable: true),
				Expense("X2", "", IsReimbursable: false),
			}.ToAsyncEnumerable() },
		};
	}

	[Fact]
	public async Task Extract_ExpenseEntries_BillableOnlyWhenReimbursable()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Include_ExpenseActivity = new(Billed: new() { Include = true }, Unbilled: new() { Include = true }),
		};
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			x => x.RegisterInstance(new Expenses { Connection = new() { ConnectionString = "", ConnectionType = DatabaseConnectionType.Sqlite } }).As<LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<ExpenseActivityAgent>()));

		using var Context = Store.Connect();
		// Both are billable in the source, but the second is not reimbursable; the first is on its
		// invoice, the second on none.
		var Activities = (await Context.DbSet<ExpenseActivityPacket>().ToListAsync()).OrderBy(x => x.Id)
			.Select(x => (x.Final.Description, x.Final.IsBillable, x.Final.ArInvoice.Id, x.Final.Total.Override));
		Assert.Equal([
			("Courier X1", true, Frame.PrefixId("Transactions.TransactionID", "INV1"), 25m),
			("Courier X2", false, Frame.PrefixId("Transactions.TransactionID", ""), 25m)], Activities);
	}
}
