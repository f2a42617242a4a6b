/*
 * Drives HTTP sender chains against an in-memory handler that answers a scripted list of status
 * codes and records every request it gets. Retrying wraps a sender over that handler with retries
 * on one status code and zero delays. The tests then count how many requests reached the handler
 * and check what each carried.
 */
using System.Collections.Frozen;
using System.Net;
using System.Net.Http;

namespace UniversalMigrator.Tests.SystemNetHttp;

public class SenderChainTests
{
	/// <summary>
	/// Answers with the given status codes in turn (the last one repeats) and keeps each request with its body.
	/// </summary>
	private sealed class Server(params HttpStatusCode[] Codes) : HttpMessageHandler
	{
		public List<(HttpRequestMessage Request, string Body)> Received { get; } = [];

		/// <summary>
		/// The body is read here, while the request is being sent, so the test can later check what
		/// each attempt carried.
		/// </summary>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Body = Request.Content is { } Content ? await Content.ReadAsStringAsync(Token) : "";
			Received.Add((Request, Body));
			// The code for the n-th request is Codes[min(n, length) - 1]. With 503 then 200, the
			// first request gets 503 and the second and every later one get 200. The reply text
			// numbers the request.
			return new HttpResponseMessage(Codes[Math.Min(Received.Count, Codes.Length) - 1]) { Content = new StringContent($"reply {Received.Count}") };
		}
	}

	/// <summary>
	/// There is one zero-length delay per retry, so Retries of 2 allows up to three requests in
	/// all, with no waiting between them.
	/// </summary>
	private static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Retrying(Server Server, HttpStatusCode Retried, int Retries) =>
		HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Server))
			.RetryOnHttpStatusCodes(new RetryOnHttpStatusCodeArgs<IHttpRequestMessageBuilder>
			{
				StatusCodes = new[] { Retried }.ToFrozenSet(),
				Attempts = [.. Enumerable.Repeat(TimeSpan.Zero, Retries)],
			});

	[Fact]
	public async Task Builder_RetryAndTransform_SendOneRequestAgainAndReadTheReply()
	{
		var Server = new Server(HttpStatusCode.ServiceUnavailable, HttpStatusCode.OK);
		var Sender = Retrying(Server, HttpStatusCode.ServiceUnavailable, 1)
			.Transform(async (HttpResponseMessage Response, CancellationToken Token) => $"{(int)Response.StatusCode} {await Response.Content.ReadAsStringAsync(Token)}");
		var Request = HttpRequestMessageBuilders.Default
			.HttpPost()
			.Uri("https://api.example/v1/items")
			.AcceptOnlyJson()
			.MessageHeaders(("X-Tenant", "7"))
			.JsonContent(new { Name = "A" });

		// The first attempt got 503 and was retried once. The second got 200 with reply 2, which
		// the transform turns into this string.
		Assert.Equal("200 reply 2", await Sender.SendAsync(Request));

		Assert.Equal(2, Server.Received.Count);
		// The retry is checked as closely as the first attempt: same method, address, headers and
		// JSON body.
		foreach (var (Sent, Body) in Server.Received)
		{
			Assert.Equal(HttpMethod.Post, Sent.Method);
			Assert.Equal("https://api.example/v1/items", Sent.RequestUri?.AbsoluteUri);
			Assert.Equal("application/json", Assert.Single(Sent.Headers.Accept).MediaType);
			Assert.Equal(["7"], Sent.Headers.GetValues("X-Tenant"));
			Assert.Equal("application/json", Sent.Content?.Headers.ContentType?.MediaType);
			Assert.Equal("""{"Name":"A"}""", Body);
		}
	}

	[Theory]
	[InlineData(HttpStatusCode.ServiceUnavailable, 3)]
	[InlineData(HttpStatusCode.NotFound, 1)]
	public async Task RetryOnStatus_GivesUpAfterItsAttemptsAndReturnsTheLastReply(HttpStatusCode Answer, int ExpectedRequests)
	{
		var Server = new Server(Answer);

		// 503 is retried, so the sender makes three requests and returns the last 503 rather than
		// throwing. 404 is not in the retried set, so its first reply is returned after one
		// request.
		var Response = await Retrying(Server, HttpStatusCode.ServiceUnavailable, 2).SendAsync(HttpRequestMessageBuilders.Default.Uri("https://api.example/"));

		Assert.Equal(Answer, Response.StatusCode);
		Assert.Equal(ExpectedRequests, Server.Received.Count);
	}

	[Theory]
	[InlineData(false, 3)]
	[InlineData(true, 1)]
	public async Task RetryOnException_StopsAtARejectedStatusCode(bool Rejected, int ExpectedRequests)
	{
		var Server = new Server(HttpStatusCode.BadGateway);
		// With Rejected, the transform throws InvalidStatusCodeException, which RetryOnException
		// does not retry, so one request is made. Otherwise EnsureSuccessStatusCode throws for
		// 502, and the two delays give three requests.
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Server))
			.Transform(async (HttpResponseMessage Response, CancellationToken Token) =>
				Rejected ? throw new InvalidStatusCodeException(Response.StatusCode) : Response.EnsureSuccessStatusCode())
			.RetryOnException([TimeSpan.Zero, TimeSpan.Zero]);

		// ThrowsAnyAsync also accepts derived types, so the rejected case passes only because
		// InvalidStatusCodeException is an HttpRequestException carrying the status code.
		var Error = await Assert.ThrowsAnyAsync<HttpRequestException>(() => Sender.SendAsync(HttpRequestMessageBuilders.Default.Uri("https://api.example/")));

		Assert.Equal(HttpStatusCode.BadGateway, Error.StatusCode);
		Assert.Equal(ExpectedRequests, Server.Received.Count);
	}
}
