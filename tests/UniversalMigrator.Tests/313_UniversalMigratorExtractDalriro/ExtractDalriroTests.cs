using Autofac;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Dalriro.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Dalriro;

namespace UniversalMigrator.Tests.Extract.Dalriro;

/// <summary>
/// The practice database extractor. Its query texts sit in tables that are not in this repository,
/// so the rows are put in place of the queries through the database's list of readers: the contact
/// categories, a client, and a matter opportunity with its stage and status.
/// </summary>
public sealed class ExtractDalriroTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Rows) => Rows.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				new ContactCategory { Id = 1, ReferenceCode = "P", Description = "Person", ContactCategoryOption = ContactCategoryOption.Person, IsActive = true },
				new ContactCategory { Id = 2, ReferenceCode = "X", Description = "Old", ContactCategoryOption = ContactCategoryOption.Unknown, IsActive = false }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				new global::UniversalMigrator.Extract.Dalriro.Legacy.Client
				{
					Id = 30, Party_Id = 300, IndustryCode_Id = null, Office_Id = null, Currency_Id = null, ReferenceCode = "C30", FullName = "Acme", Description = "", Website = "", Note = "",
					CustomFieldXML = "", Custom_Contact_LastConflictCheck = null, Created_At = null, Updated_At = null,
				}) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				new MatterOpportunityStage { Id = 5, DisplayOrder = 1, ReferenceCode = "Q", Description = "Qualified", IsActive = false }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				new MatterOpportunityStatus { Id = 9, OpportunityStatus = "Won" }) },
			{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => Rows(
				new MatterOpportunity
				{
					Id = 7, ReferenceCode = "OP-7", Name = "Acme merger", Description = "Lead", Account_Id = 3, Client_Id = 30, OpportunityOwner_Id = 11, Office_Id = 2,
					Practice_Area_Id = 4, Stage_Id = 5, Status_Id = 9, Created_At = new(2024, 1, 2), Updated_At = new(2024, 1, 3),
				}) },
		};
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		// The database the agents are given; the rows put in place of its queries never read it.
		Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_ContactCategory = new() { Include = true },
		Include_MatterStage = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterParticipatingContact = new() { Include = true },
	};

	[Fact]
	public async Task Extract_CategoriesAndMatterOpportunities()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<ContactCategoryAgent>(),
				IMigrationEngineActions.InvokeAgent<MatterOpportunityStageAgent>(),
				IMigrationEngineActions.InvokeAgent<MatterOpportunityAgent>()));

		using var Context = Store.Connect();
		// The categories keep their active flag as status; the inactive opportunity stage is written
		// as a retired category. The set-up frames carry the values written after their creation.
		var Categories = (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).ToList();
		Assert.Equal([("P", "Person", PacketStatus.Active), ("Q", "Qualified", PacketStatus.Retired), ("X", "Old", PacketStatus.Inactive)],
			Categories.Select(x => (x.Final.ReferenceCode, x.Final.Description, x.Final.Status)));
		// The opportunity is a pending matter at its stage, under its account.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("OP-7", "Acme merger", PacketStatus.Pending, Categories[1].Id), (Matter.Final.ReferenceCode, Matter.Final.Subject, Matter.Final.Status, Matter.Final.MatterStage.Id));
		// The client is resolved through the client cache to its party.
		var Participant = Assert.Single(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync());
		Assert.Equal((Matter.Id, MigrationDbContextTables.ContactPacket), (Participant.Final.Matter.Id, Participant.Final.Participant.Type));
		Assert.Contains("300", Participant.Final.Participant.Id);
	}
}
