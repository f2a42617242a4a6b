using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ZenleVik.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Connectivity.ZenleVik;
using UniversalMigrator.Tests.Extract.AmazonS3;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.ZenleVik;

namespace UniversalMigrator.Tests.Extract.ZenleVik;

/// <summary>
/// The extractor's people, read page by page through the engine's own phases against an in-memory
/// service.
/// </summary>
public sealed class ExtractZenleVikTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	[Fact]
	public async Task Extract_People_MakesAContactWithItsEmailAndPhonesPerPerson()
	{
		var Service = new ZenleVikService
		{
			List = """[{"id":7,"first_name":"Ann","last_name":"Lee","email":"ann@lee.test","cell_phone_number":"555-0100","work_phone_number":"555-0101"},{"id":8,"first_name":"Bob","last_name":"Ray","archived":true}]""",
		};
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_ContactPhoneNumber = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<ContactAgent_Person>()));

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Final.FullName).ToList();
		// The archived person is kept, marked deleted.
		Assert.Equal([("Ann Lee", ContactPacketKind.Person, PacketStatus.Active), ("Bob Ray", ContactPacketKind.Person, PacketStatus.Deleted)], Contacts.Select(x => (x.Final.FullName, x.Final.Kind, x.Final.Status)));
		var Ann = Contacts[0].Id;
		Assert.Equal([(Ann, "ann@lee.test")], await Context.DbSet<EmailAddressPacket>().Select(x => ValueTuple.Create(x.Final.Parent.Id, x.Final.Value)).ToListAsync());
		var Phones = await Context.DbSet<PhoneAddressPacket>().ToListAsync();
		Assert.Equal([("555-0100", AddressPacketLocation.Mobile), ("555-0101", AddressPacketLocation.Work)], Phones.Select(x => (x.Final.PhoneNumber, x.Final.Location)).Order());
	}
}
