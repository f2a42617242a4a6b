/*
 * Tests the Wix API client against an in-memory HTTP handler. Server answers every request with
 * one fixed JSON body and records each request. Client builds the API client from three parts: an
 * application on the default shard, a grant whose access token expires an hour from now, and a
 * sender over an HttpClient that wraps that handler. The test checks both the recipients the
 * client parses and the single request it sent.
 */
using System.Net;
using System.Net.Http;
using UniversalMigrator.Connectivity.Wix;

namespace UniversalMigrator.Tests.ConnectivityWix;

public class ApiClientTests
{
	/// <summary>
	/// Answers every request with the same reply and keeps the requests.
	/// </summary>
	private sealed class Server(string Body) : HttpMessageHandler
	{
		public List<HttpRequestMessage> Received { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Received.Add(Request);
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(Body) };
		}
	}

	private sealed class Client(Server Server) : ApiClient(
		new Application { Shard = Shards.Default },
		new OAuthGrantResponse { Access_Token = "token-1", Refresh_Token = "refresh-1", Expires_At = DateTimeOffset.Now.AddHours(1) },
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Server)));

	[Fact]
	public async Task CampaignRecipients_StampEachRecipientWithTheCampaignAndActivity()
	{
		var Server = new Server("""{"recipients":[{"contactId":"k1"},{"contactId":"k2","campaignId":"other","activity":"Clicked"}],"pagingMetadata":{"cursors":{}}}""");
		var Client = new Client(Server);

		var Recipients = await Client.CampaignRecipients("c1", CampaignRecipientActivity.Opened).ListAsync().ToListAsync();

		// Each recipient keeps its own contact id, but the campaign and activity come from the
		// call: k2's "other" and "Clicked" become c1 and Opened.
		Assert.Equal([("k1", "c1", CampaignRecipientActivity.Opened), ("k2", "c1", CampaignRecipientActivity.Opened)], Recipients.Select(x => (x.ContactId, x.CampaignId, x.Activity)));
		// The reply's cursors object is empty, and the listing stops after that first page, so
		// exactly one request was sent.
		var Request = Assert.Single(Server.Received);
		Assert.Equal("https://wix.com/_api/email-campaigns/v1/campaigns/c1/campaignRecipients_opened", Request.RequestUri!.GetLeftPart(UriPartial.Path));
		// The Authorization header is the grant's bare access token, with no scheme word in front
		// of it.
		Assert.Equal("token-1", Request.Headers.Authorization!.ToString());
	}
}
