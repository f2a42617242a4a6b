/*
 * Exercises AuthenticationQueueBase through a stub that builds a fake sign-in address carrying the
 * local host address in its state, and turns the received code into a result, no result, or a
 * failure. SignInAsync records that address instead of opening it, starts accepting one callback,
 * then sends HTTP requests to the host as the browser would. The tests check the value handed
 * back, where the browser is redirected, and that stopping the host ends a waiting accept with
 * null.
 */
using System.Net;
using System.Net.Http;
using System.Web;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using OAuthProxy;

namespace UniversalMigrator.Tests.AuthenticationProxy;

/// <summary>
/// The test plays the browser and the proxy: it opens nothing, but calls the local host's address
/// that the sign-in page's state carries, as the proxy would send the browser there.
/// </summary>
public class AuthenticationQueueBaseTests
{
	private sealed class Queue : AuthenticationQueueBase<string, string>
	{
		public AuthAcceptanceEventArgs? Received { get; private set; }

		/// <summary>
		/// Escaping keeps the host address's own characters from mixing into the sign-in query;
		/// SignInAsync reads it back from the state parameter.
		/// </summary>
		public override async Task<string> RequestLoginUriAsync(string Application, string HostUri) =>
			$"https://login.example/{Application}?state={Uri.EscapeDataString(HostUri)}";

		protected override async Task<string?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
		{
			Received = arg;
			// Three outcomes drive the tests: "fail" throws during the exchange, "none" gives no
			// client, and any other code yields a client string. Both "fail" and "none" are
			// expected to send the browser to the error page.
			return arg.Code switch
			{
				"fail" => throw new InvalidOperationException("exchange failed"),
				"none" => null,
				_ => $"client for {arg.Code}",
			};
		}
	}

	private sealed class RecordingInvoker : UrlInvoker
	{
		public string? Uri { get; private set; }

		public override Task InvokeAsync(string Uri)
		{
			this.Uri = Uri;
			return Task.CompletedTask;
		}
	}

	/// <summary>
	/// Redirects are not followed, so the test can read the host's redirect status and Location
	/// header itself.
	/// </summary>
	private static readonly HttpClient Browser = new(new HttpClientHandler { AllowAutoRedirect = false });

	private static async Task<(string? Result, HttpResponseMessage Response)> SignInAsync(Queue Queue, string Code)
	{
		var Invoker = new RecordingInvoker();
		await Queue.RequestLoginAsync("app", Invoker);
		// ParseQueryString unescapes the state value, giving back exactly the host address passed
		// to RequestLoginUriAsync.
		var HostUri = HttpUtility.ParseQueryString(new Uri(Invoker.Uri!).Query)["state"]!;

		// The accept is begun before any request is sent and awaited only after the callback.
		var Accept = Queue.AcceptOneAsync(StopAfter: true);

		// A request without code or state (the browser's icon) is not the callback.
		Assert.Equal(HttpStatusCode.NotFound, (await Browser.GetAsync(HostUri + "favicon.ico")).StatusCode);

		// state=xyz is an arbitrary value that the tests expect to reach ProcessRequestAsync
		// unchanged.
		var Response = await Browser.GetAsync($"{HostUri}?code={Code}&state=xyz");
		// The ten-second limit turns a hung accept into a TimeoutException instead of a stuck test
		// run.
		return (await Accept.WaitAsync(TimeSpan.FromSeconds(10)), Response);
	}

	[Fact]
	public async Task AcceptOne_HandsCodeAndStateOn_AndSendsBrowserToSuccessPage()
	{
		var Queue = new Queue();
		// Every test needs the local host running; TryStartHostAsync reports whether it started.
		Assert.True(await Queue.TryStartHostAsync());

		var (Result, Response) = await SignInAsync(Queue, "abc");

		Assert.Equal("client for abc", Result);
		Assert.Equal(("abc", "xyz"), (Queue.Received?.Code, Queue.Received?.State));
		Assert.Equal(HttpStatusCode.Redirect, Response.StatusCode);
		Assert.Equal(new Uri(ProxyHosts.Default.GetSuccessUri()), Response.Headers.Location);
	}

	[Theory]
	[InlineData("none")]
	[InlineData("fail")]
	public async Task AcceptOne_WithoutClient_SendsBrowserToErrorPage(string Code)
	{
		var Queue = new Queue();
		Assert.True(await Queue.TryStartHostAsync());

		var (Result, Response) = await SignInAsync(Queue, Code);

		Assert.Null(Result);
		// StartsWith tolerates anything appended after the error page address.
		Assert.StartsWith(new Uri(ProxyHosts.Default.GetErrorUri()).AbsoluteUri, $"{Response.Headers.Location}");
	}

	[Fact]
	public async Task StopHost_EndsPendingAcceptWithoutClient()
	{
		var Queue = new Queue();
		Assert.True(await Queue.TryStartHostAsync());

		// No request is ever sent in this test, so only StopHostAsync can end this accept.
		var Accept = Queue.AcceptOneAsync();
		await Queue.StopHostAsync();

		Assert.Null(await Accept.WaitAsync(TimeSpan.FromSeconds(10)));
	}
}
