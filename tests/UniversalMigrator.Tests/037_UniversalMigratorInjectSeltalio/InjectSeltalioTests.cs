using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.Seltalio;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Inject.Seltalio;

namespace UniversalMigrator.Tests.Inject.Seltalio;

/// <summary>
/// The Seltalio injector: a store's person and the matter they are the client of, created as an
/// individual account and a matter that names it, against an in-memory service.
/// </summary>
public sealed class InjectSeltalioTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	[Fact]
	public async Task Inject_APersonAndTheirClosedMatter_CreatesTheAccountAndAMatterNamingIt()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<ContactPacket> { Original = new() { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Bob", LastName = "Roe" } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m1", ReferenceCode = "Roe v. Smith", Status = PacketStatus.Closed, ClientContact = { Id = "c1" } } }.Create());
			await Context.SaveChangesAsync();
		}
		var Service = new SeltalioService
		{
			Tables = { ["User"] = "005", ["RecordType"] = "012", ["Account"] = "001", ["seltalio_pm__Matter__c"] = "a0M" },
			Records =
			{
				["User"] = ["""{"Id":"005000000000001AAA","FirstName":"Ann","LastName":"Lee","Username":"ann@firm.test","Email":"ann@firm.test","IsActive":true}"""],
				["RecordType"] = ["""{"Id":"012000000000001AAA","Name":"Individual","DeveloperName":"Individual","NamespacePrefix":"seltalio_pm","SobjectType":"Account","IsActive":true}"""],
			},
			Picklists = { [("seltalio_pm__Matter__c", "seltalio_pm__Status__c")] = ["Open", "Closed"] },
		};
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Data_Insert = new() { Enabled = true },
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
		};
		var Log = new RunLog();

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		Assert.DoesNotContain(Log.Entries, x => x.Error is not null);
		Assert.Equal([("Account", null), ("seltalio_pm__Matter__c", null)], Service.Written.Select(x => (x.Table, x.Id)));
		// A person is created as an individual account, with their names.
		Assert.Contains("\"RecordTypeId\":\"012000000000001AAA\"", Service.Written[0].Body);
		Assert.Contains("\"seltalio_pm__First_Name__c\":\"Bob\"", Service.Written[0].Body);
		// The matter names the created account as its client and takes the picklist's closed status.
		Assert.Contains("\"seltalio_pm__Client__c\":\"001000000000001\"", Service.Written[1].Body);
		Assert.Contains("\"seltalio_pm__Status__c\":\"Closed\"", Service.Written[1].Body);
		using var Context2 = Store.Connect();
		Assert.Equal("001000000000001", (await Context2.DbSet<ContactPacket>().SingleAsync()).Result.Id);
		Assert.Equal("a0M000000000002", (await Context2.DbSet<MatterPacket>().SingleAsync()).Result.Id);
	}
}
