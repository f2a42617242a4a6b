using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Wix.Agents;
using UniversalMigrator.Connectivity.Wix;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Wix;

namespace UniversalMigrator.Tests.Extract.Wix;

/// <summary>
/// The site extractor as its engine joins its agents, with every include on: the campaigns'
/// recipients come from a local site at their own route (the client builds https addresses on its
/// shard's host, so the sender goes to the site over http). The contact and campaign listings' routes
/// and every paging name are hidden text that is not in this repository, so their rows are handed in
/// place of those caches. No agent stores the contact labels or custom field definitions that the
/// category memberships and custom field values name.
/// </summary>
public sealed class ExtractWixTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly HttpListener Listener = new();
	private readonly string HostName;

	public ExtractWixTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0);
		Port.Start();
		HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
	}

	/// <summary>
	/// The recipients of each campaign by activity: C1 was opened by K1 and K2, C2 delivered to K2;
	/// the other activities have none.
	/// </summary>
	private static string Answer(string Path) => Path switch
	{
		"/_api/email-campaigns/v1/campaigns/C1/campaignRecipients_opened" => """{"recipients":[{"contactId":"K1"},{"contactId":"K2"}],"pagingMetadata":{"cursors":{}}}""",
		"/_api/email-campaigns/v1/campaigns/C2/campaignRecipients_delivered" => """{"recipients":[{"contactId":"K2"}],"pagingMetadata":{"cursors":{}}}""",
		var x when x.StartsWith("/_api/email-campaigns/v1/campaigns/") => """{"recipients":[],"pagingMetadata":{"cursors":{}}}""",
		_ => throw new InvalidOperationException(Path),
	};

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			try
			{
				await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Answer(Context.Request.Url!.AbsolutePath)));
			}
			catch (InvalidOperationException)
			{
				Context.Response.StatusCode = 404;
			}
			Context.Response.Close();
		}
	}

	private sealed class OverHttp() : DelegatingHandler(new SocketsHttpHandler())
	{
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Request.RequestUri = new UriBuilder(Request.RequestUri!) { Scheme = "http" }.Uri;
			return base.SendAsync(Request, Token);
		}
	}

	private sealed class Client(string HostName) : ApiClient(
		new Application { Shard = new() { Name = "Local", HostName = HostName } },
		new OAuthGrantResponse { Access_Token = "token-1", Refresh_Token = "refresh-1", Expires_At = DateTimeOffset.Now.AddHours(1) },
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(new OverHttp())));

	private static T[] Rows<T>(string Json) => ConfiguredJsonSerializers.Default.Deserialize<T[]>(Json)!;

	/// <summary>
	/// Two contacts with phones, emails (one blank: it makes nothing), addresses, labels and extended
	/// fields.
	/// </summary>
	private sealed class Contacts : ContactCache
	{
		protected override IAsyncEnumerable<ContactJson> GetValuesAsync() => Rows<ContactJson>("""
			[{"id":"K1","info":{"name":{"first":"Cy","last":"Dow"},
			  "emails":{"items":[{"id":"EM1","tag":"MAIN","email":"cy@dow.test","primary":true},{"id":"EM2","tag":"WORK","email":" "}]},
			  "phones":{"items":[{"id":"PH1","tag":"MOBILE","countryCode":"US","phone":"555-0101","primary":true}]},
			  "addresses":{"items":[{"id":"AD1","tag":"HOME","address":{"city":"Austin","postalCode":"78701","country":"US","streetAddress":{"number":"12","name":"Main St"}},"addressLine2":"Apt 4"}]},
			  "labelKeys":{"items":["custom.vip","custom.lead"]},"extendedFields":{"items":{"custom.shoe":"42"}}}},
			 {"id":"K2","info":{"name":{"first":"Ada","last":"Fry"},
			  "emails":{"items":[{"id":"EM3","tag":"WORK","email":"ada@fry.test"}]},
			  "phones":{"items":[{"id":"PH2","tag":"WORK","phone":"555-0102"}]},
			  "addresses":{"items":[{"id":"AD2","tag":"WORK","address":{"city":"Dallas","streetAddress":{"name":"Elm Rd"}}}]},
			  "labelKeys":{"items":["custom.vip"]},"extendedFields":{"items":{"custom.shoe":"38"}}}}]
			""").ToAsyncEnumerable();
	}

	private sealed class Campaigns : CampaignCache
	{
		protected override IAsyncEnumerable<CampaignJson> GetValuesAsync() => Rows<CampaignJson>("""
			[{"campaignId":"C1","title":"Spring sale","dateCreated":"2024-03-01T00:00:00Z","publishingData":{"datePublished":"2024-03-02T00:00:00Z"}},
			 {"campaignId":"C2","title":"Draft news","dateCreated":"2024-04-01T00:00:00Z"}]
			""").ToAsyncEnumerable();
	}

	[Fact]
	public async Task Extract_EveryInclude_ContactsCampaignsAndRecipients()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Authorization_ApiClients = new() { Enabled = true, Value = [new Client(HostName)] },
		});
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, Store, Log, new Contacts { ApiClients = new(), Logger = Log }, new Campaigns { ApiClients = new(), Logger = Log });

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		Assert.Equal(["K1 Cy Dow", "K2 Ada Fry"], await Rows<ContactPacket>(x => $"{x.Id} {x.Final.FirstName} {x.Final.LastName}"));
		Assert.Equal(["EM1 K1 cy@dow.test True", "EM3 K2 ada@fry.test False"], await Rows<EmailAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Value} {x.Final.IsPrimary}"));
		// The kind is read from the tag with case kept: the service's upper-case tags make Other.
		Assert.Equal([$"PH1 K1 555-0101 {PhoneAddressPacketKind.Other}", $"PH2 K2 555-0102 {PhoneAddressPacketKind.Other}"], await Rows<PhoneAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.PhoneNumber} {x.Final.Kind}"));
		// The street number and name make the first line.
		Assert.Equal(["AD1 K1 12 Main St Apt 4 Austin 78701", "AD2 K2 Elm Rd  Dallas "], await Rows<PostalAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Street1} {x.Final.Street2} {x.Final.City} {x.Final.PostalCode}"));
		Assert.Equal(["K1 custom.lead", "K1 custom.vip", "K2 custom.vip"], await Rows<ContactCategoryParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {x.Final.ContactCategory.Id}"));
		Assert.Equal(["K1 ContactCustomField,custom.shoe 42", "K2 ContactCustomField,custom.shoe 38"], await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}"));

		// A campaign is an email dated when it was published (a draft has no date); its recipients
		// take part as contacts.
		Assert.Equal([$"C1 Spring sale {CommunicationPacketKind.Email} 2024-03-02", $"C2 Draft news {CommunicationPacketKind.Email} "],
			await Rows<CommunicationPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Kind} {x.Final.Date.From:yyyy-MM-dd}"));
		Assert.Equal([$"C1 K1 {MigrationDbContextTables.ContactPacket} {CommunicationParticipatingPacketRole.To}", $"C1 K2 {MigrationDbContextTables.ContactPacket} {CommunicationParticipatingPacketRole.To}", $"C2 K2 {MigrationDbContextTables.ContactPacket} {CommunicationParticipatingPacketRole.To}"],
			await Rows<CommunicationParticipatingEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.Participant.Id} {x.Final.Participant.Type} {x.Final.Role}"));
	}
}
