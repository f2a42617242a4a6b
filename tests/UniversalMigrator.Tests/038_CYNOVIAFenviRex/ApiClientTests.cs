/*
 * Tests the FenviRex API client against a local HTTP listener that replays canned replies in order
 * and records every request it receives. Connecting from a token sends a current-user probe first,
 * so each test's first reply answers that probe and the call under test gets the next. The tests
 * check both the parsed result and the exact request sent: method, URL prefix, bearer header,
 * content type and body.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using CYNOVIA.FenviRex;

namespace UniversalMigrator.Tests.CYNOVIAFenviRex;

public class ApiClientTests
{
	/// <summary>
	/// A local stand-in for the service: answers the requests in turn with the given replies (the
	/// last one repeats) and keeps each request.
	/// </summary>
	private sealed class Server : IDisposable
	{
		private readonly HttpListener Listener = new();
		private readonly (HttpStatusCode Status, string Body)[] Replies;

		public Server(params (HttpStatusCode Status, string Body)[] Replies)
		{
			this.Replies = Replies;
			// Port 0 lets the OS pick a free loopback port; the socket is stopped at once so the
			// HttpListener can register that same port in its prefix.
			var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
			Endpoint = $"http://127.0.0.1:{((IPEndPoint)Port.LocalEndpoint).Port}/api/";
			Port.Stop();
			Listener.Prefixes.Add(Endpoint);
			Listener.Start();
			// The answer loop runs in the background and is not awaited, so the constructor
			// returns as soon as the listener is started.
			_ = Task.Run(AnswerAsync);
		}

		public string Endpoint { get; }

		public List<(string Method, string Url, string? Authorization, string? ContentType, string Body)> Received { get; } = [];

		private async Task AnswerAsync()
		{
			while (Listener.IsListening)
			{
				var Context = await Listener.GetContextAsync();
				using var Reader = new StreamReader(Context.Request.InputStream);
				// The request is recorded before its reply is chosen, so Received.Count is this
				// request's 1-based position.
				Received.Add((Context.Request.HttpMethod, Context.Request.Url!.AbsoluteUri, Context.Request.Headers["Authorization"], Context.Request.ContentType, await Reader.ReadToEndAsync()));
				// With two replies, request 1 takes index 0 and request 2 takes index 1; request 3
				// gives Min(3, 2) - 1 = 1, so the last reply repeats.
				var (Status, Body) = Replies[Math.Min(Received.Count, Replies.Length) - 1];
				Context.Response.StatusCode = (int)Status;
				await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(Body));
				Context.Response.Close();
			}
		}

		public void Dispose() => Listener.Close();
	}

	/// <summary>
	/// The probe's reply gives its flags as "T"/"F" strings.
	/// </summary>
	private const string CurrentUser = """{"users":[{"id":"5","emailAddress":"ann@firm.example","isCurrent":"T","isActive":"T","hasAuthority":"F"}]}""";

	private static async Task<ApiClient> ConnectAsync(Server Server) =>
		(await ApiClient.FromTokenAsync(new Application(), new ApiClientToken { Api_Endpoint = Server.Endpoint, OrgKey = "firm", Access_Token = "token-1" }, false))!;

	[Fact]
	public async Task AddAsync_PostsTheWrappedRequestAndReadsTheSingleRecordReply()
	{
		using var Server = new Server(
			(HttpStatusCode.OK, CurrentUser),
			(HttpStatusCode.OK, """{"rates":{"id":"9","name":"Senior","rate":"250.00","isActive":"T","isFixedFee":"F","isCustomRate":"T","amount":"250","decimalPlacesDisplayed":2,"createdTimestamp":"2024-05-01T10:00:00+00:00","links":{"unit":"3"}}}"""));
		var Client = await ConnectAsync(Server);

		var Rate = await Client.Rate.AddAsync(new RateRequest { Name = "Senior", Rate = 250m, IsActive = true, Unit_Id = 3 });

		// The reply's string fields "9", "250.00" and "T"/"F" come back as long, decimal and bool
		// values, and links.unit becomes 3L.
		Assert.Equal((9L, "Senior", 250m, true, false, true, 3L), (Rate.Id, Rate.Name, Rate.Rate, Rate.IsActive, Rate.IsFixedFee, Rate.IsCustomRate, Rate.Links.Unit));
		Assert.Equal(new DateTimeOffset(2024, 5, 1, 10, 0, 0, TimeSpan.Zero), Rate.CreatedTimestamp);

		var (Probe, Post) = (Server.Received[0], Server.Received[1]);
		Assert.StartsWith($"{Server.Endpoint}rest/users?isCurrent_eq=T&pageSize=", Probe.Url);
		Assert.Equal("POST", Post.Method);
		Assert.StartsWith($"{Server.Endpoint}rest/rates?include=all&fields=", Post.Url);
		Assert.Equal("Bearer token-1", Post.Authorization);
		Assert.Equal(FenviRexHeaders.CustomJsonContentType, Post.ContentType);
		// The single record is wrapped in an array under "rates", the unit id moves under links,
		// and true is sent as "T"; only the four properties the request set appear in the body.
		Assert.Equal("""{"rates":[{"links":{"unit":3},"name":"Senior","rate":250,"isActive":"T"}]}""", Post.Body);
	}

	[Fact]
	public async Task GetPageAsync_ListsCalendarsFromTheirOwnResource()
	{
		using var Server = new Server((HttpStatusCode.OK, CurrentUser), (HttpStatusCode.OK, """{"calendars":[{"id":"3","name":"Main"}]}"""));
		var Page = await (await ConnectAsync(Server)).Calendars.GetPageAsync([]);

		Assert.Equal([(3L, "Main")], Page.Data.Select(x => (x.Id, x.Name)));
		Assert.StartsWith($"{Server.Endpoint}rest/calendars?", Server.Received[1].Url);
	}

	[Fact]
	public async Task AddAsync_ThrowsTheServiceError_WhenTheReplyCarriesOne()
	{
		using var Server = new Server(
			(HttpStatusCode.OK, CurrentUser),
			(HttpStatusCode.UnprocessableEntity, """{"errors":{"status":"422","code":"invalid","title":"Invalid","details":"Name is required"}}"""));
		var Client = await ConnectAsync(Server);

		var Error = await Assert.ThrowsAsync<ApiException>(() => Client.Rate.AddAsync(new RateRequest { Rate = 250m }));

		// The exception's message is the error's details text, and its status stays the string
		// "422".
		Assert.Equal(("422", "Name is required"), (Error.Error.Status, Error.Message));
	}
}
