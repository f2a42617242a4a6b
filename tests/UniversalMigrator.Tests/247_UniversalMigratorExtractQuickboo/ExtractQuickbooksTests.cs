using System.Net;
using System.Net.Http;
using System.Text;
using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Quickbooks.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using ApiClientInfoAgent = UniversalMigrator.Common.Quickbooks.Agents.ApiClientInfoAgent;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using Module = UniversalMigrator.Extract.Quickbooks;

namespace UniversalMigrator.Tests.Extract.Quickbooks;

/// <summary>
/// The accounting extractor's customers, read through the service's query resource and the engine's
/// own phases, against an in-memory service.
/// </summary>
public sealed class ExtractQuickbooksTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Answers the first page of a customer query to the company's query resource with a person and
	/// a company; every other query (further pages, other kinds) gets an empty answer.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Query = Request.Content is null ? "" : await Request.Content.ReadAsStringAsync(Token);
			var Text = Request.RequestUri!.AbsolutePath is var Path && Path.Contains("4620") && Path.EndsWith("query") && Query.Contains("from customer") && Query.Contains("startposition 0 ")
				? """{"QueryResponse":{"Customer":[{"Id":"1","DisplayName":"Ann Lee","GivenName":"Ann","FamilyName":"Lee","PrimaryEmailAddr":{"Address":"ann@firm.test"},"PrimaryPhone":{"FreeFormNumber":"(555) 010-2000"}},{"Id":"2","DisplayName":"Acme","CompanyName":"Acme Ltd"}],"startPosition":1,"maxResults":2}}"""
				: """{"QueryResponse":{}}""";
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Text, Encoding.UTF8, "application/json") };
		}
	}

	/// <summary>
	/// A client of one company sending through the in-memory service, with a token that needs no
	/// renewal.
	/// </summary>
	private sealed class Client(Service Service) : ApiClient(
		Shards.Production,
		new Application { Name = "Test", Key = "key", Secret = "secret", Shard = Shards.Production, RedirectUri = "http://localhost/" },
		"4620",
		new ApiClientToken { AccessToken = "token-1", AccessToken_ExpiresAt = DateTimeOffset.UtcNow.AddHours(1) },
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Service)),
		false);

	[Fact]
	public async Task Extract_Customers_MakesAPersonAndAnOrganizationWithThePersonsAddresses()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [new Client(new Service())] },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_ContactPhoneNumber = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<CustomerContactAgent>()));

		using var Context = Store.Connect();
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// A record without first, middle or last name is an organization under its company name.
		Assert.Equal([("1", ContactPacketKind.Person, "Ann Lee"), ("2", ContactPacketKind.Organization, "Acme Ltd")], Contacts.Select(x => (x.Id, x.Final.Kind, x.Final.FullName)));
		Assert.Contains("ann@firm.test", await Context.DbSet<EmailAddressPacket>().Select(x => x.Final.Value).ToListAsync());
		var Phone = Assert.Single(await Context.DbSet<PhoneAddressPacket>().ToListAsync());
		Assert.Equal(("1", AddressPacketLocation.Work), (Phone.Final.Parent.Id, Phone.Final.Location));
	}
}
