using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Http.Uris;

namespace UniversalMigrator.Tests.CYNOVIAClioHttp;

public class EndpointTests
{
	/// <summary>Answers each request with the next reply in turn and keeps what was asked.</summary>
	private sealed class ReplyHandler(params (HttpStatusCode Status, string Json)[] Replies) : HttpMessageHandler
	{
		private readonly Queue<(HttpStatusCode Status, string Json)> Pending = new(Replies);

		public List<(HttpRequestMessage Request, string? Body)> Requests { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			Requests.Add((Request, Request.Content is null ? null : await Request.Content.ReadAsStringAsync(Token)));
			var (Status, Json) = Pending.Dequeue();
			return new(Status) { Content = new StringContent(Json, Encoding.UTF8, "application/json"), RequestMessage = Request };
		}
	}

	private static ApiClient Client(ReplyHandler Handler) =>
		new(Shards.NA, new AppAccessTokenHandler(new AppAccessToken { AccessToken = "secret" }), new HttpClient(Handler).SendUsingHttpClient());

	[Fact]
	public async Task PageSearch_SendsPathFilterAndFields_ThenFollowsTheNextLink()
	{
		const string Next = "https://app.clio.com/api/v4/groups?page_token=abc";
		var Handler = new ReplyHandler(
			(HttpStatusCode.OK, $$"""{ "data": [ { "id": 1, "name": "Partners" } ], "meta": { "records": 2, "paging": { "next": "{{Next}}" } } }"""),
			(HttpStatusCode.OK, """{ "data": [ { "id": 2, "name": "Staff" } ], "meta": { "records": 2, "paging": { } } }"""));

		var Groups = await Client(Handler).Groups.PageSearch
			.ByFilter(RequestJson.Empty() + FilterRequests.Query_Name("Part") + FilterRequests.Limit(1))
			.EnumerateItemsAsync()
			.ToListAsync();

		Assert.Equal(["Partners", "Staff"], Groups.Select(x => x.Name));
		Assert.Equal([1L, 2L], Groups.Select(x => x.Id));

		var (First, Body) = Handler.Requests[0];
		Assert.Equal(HttpMethod.Get, First.Method);
		Assert.Equal("https://app.clio.com/api/v4/groups?", First.RequestUri!.ToString());
		Assert.Equal("Bearer secret", First.Headers.Authorization!.ToString());
		Assert.Equal(CYNOVIA.Clio.Http.Configuration.Api.Current.Version, First.Headers.GetValues("X-API-VERSION").Single());
		using var Json = JsonDocument.Parse(Body!);
		Assert.Equal("Part", Json.RootElement.GetProperty("query").GetString());
		Assert.Equal(1, Json.RootElement.GetProperty("limit").GetInt64());
		Assert.Contains("name", Json.RootElement.GetProperty("fields").GetString()!.Split(','));

		Assert.Equal(2, Handler.Requests.Count);
		Assert.Equal(Next, Handler.Requests[1].Request.RequestUri!.ToString());
	}

	[Theory]
	[InlineData("NotFoundError", typeof(NotFoundException))]
	[InlineData("RateLimited", typeof(RateLimitedException))]
	[InlineData("SomethingNew", typeof(UnknownApiException))]
	public async Task ErrorReply_IsThrownAsTheMatchingApiException(string Type, Type Expected)
	{
		var Handler = new ReplyHandler((HttpStatusCode.NotFound, $$"""{ "error": { "type": "{{Type}}", "message": "No group 7" } }"""));

		var Error = await Assert.ThrowsAnyAsync<ApiException>(() => Client(Handler).Groups.GetItem.WithId(7).AsDataOrExceptionAsync());

		Assert.IsType(Expected, Error);
		Assert.Equal("No group 7", Error.Message);
		Assert.StartsWith("https://app.clio.com/api/v4/groups/7", Handler.Requests.Single().Request.RequestUri!.ToString());
	}

	[Fact]
	public async Task BulkDelay_WaitsWhileTheJobIsInitializingOrInProgress()
	{
		// Each status of a job not yet finished gives a wait before the next poll.
		foreach (var Status in new[] { BulkActionStatus.Initializing, BulkActionStatus.In_Progress })
		{
			var Delays = new DefaultBulkSearchDelayProvider();
			var Delay = await Task.Run(() => Delays.Next(new BulkActionJson { Status = Status })).WaitAsync(TimeSpan.FromSeconds(10));
			Assert.True(Delay > TimeSpan.Zero, $"{Status}");
		}
	}
}
