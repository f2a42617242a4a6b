/*
 * Checks the API client against an in-memory HttpMessageHandler that records every request instead
 * of sending it. The test can then assert the absolute URLs, the Bearer header built from the
 * access token, and that an error status on a list call throws HttpRequestException.
 */
using System.Net;
using System.Net.Http;
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Tests.ConnectivityPracticePanther;

public class ApiClientTests
{
	/// <summary>
	/// Answers every request with the same reply and keeps the requests.
	/// </summary>
	private sealed class Server(string Body, HttpStatusCode Status = HttpStatusCode.OK) : HttpMessageHandler
	{
		public List<HttpRequestMessage> Received { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Received.Add(Request);
			return new HttpResponseMessage(Status) { Content = new StringContent(Body) };
		}
	}

	/// <summary>
	/// Binds the client to the default shard, a fixed access token and a new HttpClient over the
	/// given handler, so no request leaves the process.
	/// </summary>
	private sealed class Client(Server Server) : ApiClient(Shards.Default, new ApiClientToken { Access_Token = "token-1" }, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Server)));

	[Fact]
	public async Task Endpoints_CallTheApiPathsOnTheShardWithTheBearerToken()
	{
		var Server = new Server("""{"id":"u1","display_name":"Ann Lee","email":"ann@firm.example","is_active":true}""");
		var Client = new Client(Server);

		var User = await Client.User.GetCurrentUserAsync();
		using var File = await Client.Document.DownloadAsync("d9");

		Assert.Equal(("u1", "Ann Lee", true), (User.Id, User.Display_Name, User.Is_Active));
		// Received keeps requests in arrival order, so the expected URLs must follow the order of
		// the two awaited calls above.
		Assert.Equal(["https://api.practicepanther.com/api/v2/users/current-user", "https://api.practicepanther.com/api/v2/documents/d9"], Server.Received.Select(x => x.RequestUri!.AbsoluteUri));
		Assert.All(Server.Received, x => Assert.Equal("Bearer token-1", x.Headers.Authorization!.ToString()));

		// A failed list call is an error, not an empty list.
		await Assert.ThrowsAsync<HttpRequestException>(() => new Client(new Server("", HttpStatusCode.ServiceUnavailable)).Account.ListAsync());
	}
}
