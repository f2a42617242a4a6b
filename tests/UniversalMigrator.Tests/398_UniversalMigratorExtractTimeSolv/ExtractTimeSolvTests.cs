using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TimeSolv.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using ApiClientInfoAgent = UniversalMigrator.Common.TimeSolv.Agents.ApiClientInfoAgent;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.TimeSolv;

namespace UniversalMigrator.Tests.Extract.TimeSolv;

/// <summary>
/// The time-and-billing extractor's contacts, read page by page through the engine's own phases,
/// against an in-memory service.
/// </summary>
public sealed class ExtractTimeSolvTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Lists the users (one) and the contacts one per page, two pages; a page past the last is empty.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Path = Request.RequestUri!.AbsolutePath;
			var Body = Request.Content is null ? null : JsonNode.Parse(await Request.Content.ReadAsStringAsync(Token));
			var Page = (int?)Body?["PageNumber"];
			var Text = Path switch
			{
				"/api/Reporting/Users" => Page == 1 ? """{"PagedUsers":[{"Id":3}]}""" : """{"PagedUsers":[]}""",
				"/api/Reporting/User" => """{"User":{"Id":3}}""",
				"/api/Reporting/Contacts" => Page switch
				{
					1 => """{"PagedContact":[{"Id":7,"FirstName":"Ann","LastName":"Lee","Email":"ann@lee.test"}]}""",
					2 => """{"PagedContact":[{"Id":8,"LastName":"Smith"}]}""",
					_ => """{"PagedContact":[]}""",
				},
				// Contact 7's links: one to a client alone, one to a client's matter.
				"/api/Reporting/Associations" => Request.RequestUri.Query == "?ContactId=7"
					? """{"ContactAssociation":[{"Id":11,"ContactId":7,"ContactType":"Spouse","ClientId":5},{"Id":12,"ContactId":7,"ContactType":"Witness","ClientId":5,"ProjectId":9}]}"""
					: """{"ContactAssociation":[]}""",
				_ => "{}",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Text, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client sending through the in-memory service (the client builds its own sender, so the test
	/// puts its own in place).
	/// </summary>
	private static ApiClient Connect(Service Service)
	{
		var Client = new ApiClient(new Shard { Name = "Test", HostName = "timesolv.test/" }, "token-1");
		typeof(ApiClient).GetField("<DefaultSender>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)!
			.SetValue(Client, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)));
		return Client;
	}

	[Fact]
	public async Task Extract_Contacts_ReadsEveryPageIntoContactsWithTheirEmail()
	{
		var Service = new Service();
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(Service)] },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<ContactContactAgent>()));

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Final.LastName).ToList();
		Assert.Equal(["Ann Lee", "Smith"], Contacts.Select(x => x.Final.FullName));
		// Only Ann has an e-mail; it hangs off her contact.
		var Email = Assert.Single(await Context.DbSet<EmailAddressPacket>().ToListAsync());
		Assert.Equal(("ann@lee.test", Contacts[0].Id), (Email.Final.Value, Email.Final.Parent.Id));
	}

	/// <summary>
	/// A link without a matter relates the contact to its client only; a link with one also makes
	/// the contact a participant of that matter, under the link's own id.
	/// </summary>
	[Fact]
	public async Task Extract_ContactAssociations_RelatesContactsAndJoinsLinkedMatters()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Connect(new Service())] },
			Include_ContactRelatedContact = new() { Include = true },
			Include_MatterParticipatingContact = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<ContactAssociationAgent>()));

		using var Context = Store.Connect();
		var Relations = (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal(["11", "12"], Relations.Select(x => x.Id));
		Assert.Equal(["Spouse", "Witness"], Relations.Select(x => x.Final.Child.Kind));
		// The matter's link takes its parent contact from the link, not from the client (the id
		// prefixes are in a table not in this repository, so only the ids' ends are compared).
		Assert.EndsWith("5", Relations[0].Final.Parent.Id);
		Assert.EndsWith("12", Relations[1].Final.Parent.Id);
		var Participant = Assert.Single(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync());
		Assert.Equal(("12", "9", Relations[0].Final.Child.Id, "Witness"),
			(Participant.Id, Participant.Final.Matter.Id, Participant.Final.Participant.Id, Participant.Final.Participant.Role));
	}
}
