using System.Net.Http;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using UniversalMigrator.Tests.Extract.Clio;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Inject.Clio;

namespace UniversalMigrator.Tests.Inject.Clio;

/// <summary>
/// The Clio loader against an in-memory service that answers like the Clio API: a store's contact
/// and its matter become a contact and a matter, and the matter names the contact by the id the
/// service gave it.
/// </summary>
public sealed class InjectClioTests : IDisposable
{
	private readonly TestStore Store = new();

	private readonly ClioService Service = new();

	public void Dispose()
	{
		Store.Dispose();
		Service.Dispose();
	}

	[Fact]
	public async Task Inject_AContactAndItsMatter()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<ContactPacket> { Original = new() { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee" } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m1", Status = PacketStatus.Active, ReferenceCode = "00001", Description = "Lease dispute", ClientContact = { Id = "c1" } } }.Create());
			await Context.SaveChangesAsync();
		}
		Service.Written["/api/v4/contacts"] = """{"id":101,"type":"Person","name":"Ann Lee","etag":"c101"}""";
		Service.Written["/api/v4/matters"] = """{"id":201,"display_number":"00001","description":"Lease dispute","status":"Open","etag":"m201"}""";
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Authorization_ApiClients = new() { Enabled = true, Value = [Service.Connect()] },
			Data_Insert = new() { Enabled = true },
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		Assert.Equal([(HttpMethod.Post, "/api/v4/contacts"), (HttpMethod.Post, "/api/v4/matters")], Service.Writes.Select(x => (x.Method, x.Path)));
		var Contact = JsonNode.Parse(Service.Writes[0].Body!)!["data"]!;
		Assert.Equal(("Person", "Ann", "Lee"), ((string?)Contact["type"], (string?)Contact["first_name"], (string?)Contact["last_name"]));
		// The matter names its client by the contact's new id and opens as the store's active matter.
		var Matter = JsonNode.Parse(Service.Writes[1].Body!)!["data"]!;
		Assert.Equal((101L, "Open", "00001", "Lease dispute"), ((long)Matter["client"]!["id"]!, (string?)Matter["status"], (string?)Matter["display_number"], (string?)Matter["description"]));

		using var Context2 = Store.Connect();
		Assert.Equal("101", (await Context2.DbSet<ContactPacket>().SingleAsync()).Result.Id);
		Assert.Equal("201", (await Context2.DbSet<MatterPacket>().SingleAsync()).Result.Id);
	}
}
