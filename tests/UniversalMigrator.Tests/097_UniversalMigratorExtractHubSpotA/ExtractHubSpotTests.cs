using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.HubSpot.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using ApiClientInfoAgent = UniversalMigrator.Common.HubSpot.Agents.ApiClientInfoAgent;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.HubSpot;

namespace UniversalMigrator.Tests.Extract.HubSpot;

/// <summary>
/// The CRM extractor's contacts: each person read through the person cache becomes a contact with
/// its e-mail address and social handle, through the engine's own phases, against an in-memory service.
/// </summary>
public sealed class ExtractHubSpotTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// The current user and the property list both sit at the shard's root (their paths are in the
	/// hidden text table), so the root answers one list that reads as either.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Text = Request.RequestUri!.AbsolutePath switch
			{
				"/crm/v3/objects/persons" => """{"results":[{"id":"1","properties":{"firstname":"Ann","lastname":"Lee","email":"ann@firm.test","twitterhandle":"annlee"}},{"id":"2","properties":{"firstname":"Bob"}}]}""",
				"/" => """{"results":[{"id":"u1","email":"admin@firm.test","name":"firstname","type":"string"},{"id":"u1","name":"lastname","type":"string"},{"id":"u1","name":"email","type":"string"},{"id":"u1","name":"twitterhandle","type":"string"}]}""",
				_ => "{}",
			};
			return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Text, Encoding.UTF8, "application/json") });
		}
	}

	[Fact]
	public async Task Extract_Persons_MakesAContactWithItsEmailAndTwitterPerPerson()
	{
		var Client = ApiClient.FromAccessToken(new Shard { Name = "test", HostName = "localhost/" }, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new Service())), "token-1");
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_ContactSocialAddress = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<PersonAgent>()));

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([(Frame.PrefixId("Person", "1"), "Ann Lee"), (Frame.PrefixId("Person", "2"), "Bob")], Contacts.Select(x => (x.Id, x.Final.FullName)));
		var Email = Assert.Single(await Context.DbSet<EmailAddressPacket>().ToListAsync());
		Assert.Equal(("ann@firm.test", Frame.PrefixId("Person", "1")), (Email.Final.Value, Email.Final.Parent.Id));
		var Social = Assert.Single(await Context.DbSet<SocialAddressPacket>().ToListAsync());
		Assert.Equal(("annlee", SocialAddressPacketPlatforms.X), (Social.Final.Alias, Social.Final.Platform));
	}
}
