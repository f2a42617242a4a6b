using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Clio;

namespace UniversalMigrator.Tests.Extract.Clio;

/// <summary>
/// The Clio extractor against an in-memory service that answers like the Clio API: the given client
/// is read for its user, then users, contacts and matters are synchronized into the client's cache
/// and extracted through the engine's phases into the store.
/// </summary>
public sealed class ExtractClioTests : IDisposable
{
	private readonly TestStore Store = new();

	private readonly ClioService Service = new();

	public void Dispose()
	{
		Store.Dispose();
		Service.Dispose();
	}

	[Fact]
	public async Task Extract_UsersContactsAndMatters()
	{
		Service.Listings["/api/v4/users"] = """{"id":1,"first_name":"Ann","last_name":"Lee","name":"Ann Lee","email":"ann@firm.test","enabled":true,"initials":"AL","etag":"u1"}""";
		Service.Listings["/api/v4/contacts"] = """{"id":7,"type":"Person","name":"Cy Dow","first_name":"Cy","last_name":"Dow","etag":"c7","phone_numbers":[{"id":70,"name":"Work","number":"555-0100","primary":true}],"email_addresses":[{"id":71,"name":"Home","address":"cy@dow.test","default_email":true}]}""";
		Service.Listings["/api/v4/matters"] = """{"id":9,"display_number":"00009-Dow","description":"Dow estate","status":"Closed","client":{"id":7},"etag":"m9"}""";
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Include_User = new() { Include = true },
			Include_Contact = new() { Include = true },
			Include_ContactPhoneNumber = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_Matter = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		using var Context = Store.Connect();
		Assert.Equal([("1", "Ann", "Lee", "ann@firm.test")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email)));
		Assert.Equal([("7", ContactPacketKind.Person, "Cy", "Dow")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Kind, x.Final.FirstName, x.Final.LastName)));
		Assert.Equal([("555-0100", "7", AddressPacketLocation.Work)], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Parent.Id, x.Final.Location)));
		Assert.Equal([("cy@dow.test", AddressPacketLocation.Home)], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Location)));
		// A closed matter stays closed; its client is the contact.
		Assert.Equal([("9", "00009-Dow", PacketStatus.Closed, "7")], (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status, x.Final.ClientContact.Id)));
	}
}
