using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Connectivity.Wix;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Extract.AmazonS3;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Wix;

namespace UniversalMigrator.Tests.Extract.Wix;

/// <summary>
/// The site extractor against an in-memory service: the contacts, the email campaigns and the
/// campaigns' recipients are extracted through the engine's phases into the store.
/// </summary>
public sealed class ExtractWixTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// The listing paths and paging names are hidden text that is not in this repository, so the
	/// contact and campaign listings differ only by page size: each address is answered with the
	/// records once (the contacts and campaigns together; a listing keeps those of its own type),
	/// then with nothing. Recipients are answered for the opened activity only.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		private readonly ConcurrentDictionary<string, int> Asked = new();

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			var First = Asked.AddOrUpdate(Uri.PathAndQuery, 1, (_, x) => x + 1) == 1;
			var Body = Uri.AbsolutePath switch
			{
				"/_api/email-campaigns/v1/campaigns/C1/campaignRecipients_opened" => """{"recipients":[{"contactId":"K1"}],"pagingMetadata":{"cursors":{}}}""",
				"/" when First => """
					{"contacts":[{"id":"K1","info":{"name":{"first":"Cy","last":"Dow"},"emails":{"items":[{"id":"EM1","tag":"MAIN","email":"cy@dow.test","primary":true}]}}}],
					 "campaigns":[{"campaignId":"C1","title":"Spring sale","dateCreated":"2024-03-01T00:00:00Z","publishingData":{"datePublished":"2024-03-02T00:00:00Z"}}]}
					""",
				_ => """{"pagingMetadata":{"cursors":{}}}""",
			};
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "application/json") };
		}
	}

	private sealed class Client() : ApiClient(
		new Application { Shard = Shards.Default },
		new OAuthGrantResponse { Access_Token = "token-1", Refresh_Token = "refresh-1", Expires_At = DateTimeOffset.Now.AddHours(1) },
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new Service())));

	[Fact]
	public async Task Extract_ContactsCampaignsAndRecipients()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Authorization_ApiClients = new() { Enabled = true, Value = [new Client()] },
			Include_Contact = new() { Include = true },
			Include_ContactEmailAddress = new() { Include = true },
			Include_Communication = new() { Include = true },
			Include_CommunicationParticipatingContact = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientAuthenticationAgent>()),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<Module.Agents.ApiClientInfoAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.CommunicationAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.CommunicationParticipatingContactAgent>()));

		using var Context = Store.Connect();
		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal(("K1", "Cy", "Dow"), (Contact.Id, Contact.Final.FirstName, Contact.Final.LastName));
		Assert.Equal([("cy@dow.test", "K1", true)], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id, x.Final.IsPrimary)));

		// A campaign is an email dated when it was published; its recipient takes part as a contact.
		var Campaign = Assert.Single(await Context.DbSet<CommunicationPacket>().ToListAsync());
		Assert.Equal(("C1", "Spring sale", CommunicationPacketKind.Email, new DateTimeOffset(2024, 3, 2, 0, 0, 0, TimeSpan.Zero)), (Campaign.Id, Campaign.Final.Subject, Campaign.Final.Kind, Campaign.Final.Date.From));
		var Recipient = Assert.Single(await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync());
		Assert.Equal(("C1", "K1", MigrationDbContextTables.ContactPacket, CommunicationParticipatingPacketRole.To), (Recipient.Final.Communication.Id, Recipient.Final.Participant.Id, Recipient.Final.Participant.Type, Recipient.Final.Role));
	}
}
