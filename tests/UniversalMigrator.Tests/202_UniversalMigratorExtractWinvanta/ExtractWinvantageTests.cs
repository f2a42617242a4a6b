using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Winvantage.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Winvantage;
using Matter = UniversalMigrator.Extract.Winvantage.Legacy.Matter;

namespace UniversalMigrator.Tests.Extract.Winvantage;

/// <summary>
/// The Winvantage extractor. Its queries name the SQL Server database through a three-part table
/// name, which no local database reads, so the rows are put in place of those queries and run
/// through the module's own agents.
/// </summary>
public sealed class ExtractWinvantageTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (_, _, _) => Rows(new User { Id = 1, UserName = "ann", ReferenceCode = "ANN", ComputerName = "", IsActive = true }, new User { Id = 2, UserName = "bob", ReferenceCode = "BOB", ComputerName = "", IsActive = false }) },
			{ (_, _, _) => Rows(new GLCategory { Id = 7, ReferenceCode = "FEE", Subject = "Fees", IsActive = false, Display_Order = 7 }) },
			{ (_, _, _) => Rows(new Invoice { Id = ("M-1", "100"), Matter_Id = "M-1", InvoiceNumber = "100", InvoiceDate = new DateTime(2024, 3, 1), InvoiceAmount = 250m, OutstandingBalance = 50m }) },
			{ (_, _, _) => Rows<Matter>() },
			{ (_, _, _) => Rows<Staff>() },
			{ (_, _, _) => Rows<ContactIdLookUp>() },
		};
	}

	[Fact]
	public async Task Extract_UsersLedgerCategoriesAndInvoices()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = "unused", ConnectionType = DatabaseConnectionType.SqlServer },
			Include_User = new() { Include = true },
			Include_GlCategory = new() { Include = true },
			Include_ArInvoice = new() { Include = true },
			Include_ArInvoiceRelatedMatter = new() { Include = true },
		};
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.GLCategoryAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.InvoiceAgent>()));

		using var Context = Store.Connect();
		// A user who is not logged in is kept, archived.
		Assert.Equal([("1", "ann", PacketStatus.Active), ("2", "bob", PacketStatus.Archived)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.UserName, x.Final.Status)).Order());
		var Category = Assert.Single(await Context.DbSet<GlCategoryPacket>().ToListAsync());
		Assert.Equal(("7", "FEE", "Fees", PacketStatus.Archived, 7L), (Category.Id, Category.Final.ReferenceCode, Category.Final.Subject, Category.Final.Status, Category.Final.DisplayOrder));
		// The invoice is keyed by its matter and number; a matter reference that no matter holds
		// stays the matter's id.
		var InvoiceId = Frame.AggregateId("M-1", "100");
		var Invoice = Assert.Single(await Context.DbSet<ArInvoicePacket>().ToListAsync());
		Assert.Equal((InvoiceId, "100", 250m, 50m), (Invoice.Id, Invoice.Final.ReferenceCode, Invoice.Final.Total.Override, Invoice.Final.Outstanding.Override));
		var Related = Assert.Single(await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync());
		Assert.Equal((InvoiceId, "M-1"), (Related.Final.ArInvoice.Id, Related.Final.RelatedTo.Id));
	}
}
