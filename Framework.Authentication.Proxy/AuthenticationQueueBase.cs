using System.Net;
using System.Net.Http;
using System.Web;
using Framework.Authentication.Proxy.Local;
using OAuthProxy;

namespace Framework.Authentication.Proxy.Queue;

/// <summary>
/// A browser sign-in: a host on this machine (<see cref="LocalHost.Uri"/>) takes the callback that
/// the service or the authorization proxy sends the browser to, and the subclass turns it into a
/// client. Start the host, request the login (which opens the sign-in page), accept one callback,
/// then stop the host.
/// </summary>
public abstract class AuthenticationQueueBase<TApplication, TClient>
{
	private HttpListener? Listener;

	protected ILogger? Logger { get; init; }

	/// <summary>
	/// The query parameter of the host's address that carries a sign-in's state back to the queue.
	/// </summary>
	protected static string QueueParameter => ProxyHostParameters.State;

	/// <summary>
	/// The sign-in page for <paramref name="Application"/>; its state leads the browser back to
	/// <paramref name="HostUri"/>.
	/// </summary>
	public abstract Task<string> RequestLoginUriAsync(TApplication Application, string HostUri);

	/// <summary>
	/// The client for a callback, or null when the callback does not complete a sign-in.
	/// </summary>
	protected abstract Task<TClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg);

	/// <summary>
	/// Runs when processing a callback failed; the browser is then shown the proxy's error page.
	/// </summary>
	protected virtual Task ProcessErrorAsync(AuthAcceptanceEventArgs args, Exception ex)
	{
		Logger?.Error(ex);
		return Task.CompletedTask;
	}

	/// <summary>
	/// Starts the local host at <see cref="LocalHost.Uri"/>; false when it could not be started, e.g.
	/// while another sign-in holds the address.
	/// </summary>
	public Task<bool> TryStartHostAsync()
	{
		var Result = false;

		try
		{
			var Host = new HttpListener();
			Host.Prefixes.Add(LocalHost.Uri);
			Host.Start();

			Listener = Host;
			Result = true;
		}
		catch (Exception ex)
		{
			Logger?.Error(ex);
		}

		return Task.FromResult(Result);
	}

	public Task StopHostAsync()
	{
		// A callback still awaited in AcceptOneAsync ends with no client.
		Interlocked.Exchange(ref Listener, null)?.Close();

		return Task.CompletedTask;
	}

	/// <summary>
	/// Opens the sign-in page of <paramref name="Application"/> with <paramref name="UrlInvoker"/>.
	/// </summary>
	public async Task RequestLoginAsync(TApplication Application, UrlInvoker UrlInvoker)
	{
		var Uri = await RequestLoginUriAsync(Application, LocalHost.Uri).ConfigureAwait(false);

		await UrlInvoker.InvokeAsync(Uri).ConfigureAwait(false);
	}

	/// <summary>
	/// Waits for the next sign-in callback and gives its client; null when the callback completes no
	/// sign-in, or the host is stopped or <paramref name="Token"/> cancelled first. Requests without a
	/// code, state or error (e.g. the browser's icon request) are answered with Not Found and not
	/// counted. <paramref name="StopAfter"/> stops the host when the wait ends.
	/// </summary>
	public async Task<TClient?> AcceptOneAsync(bool StopAfter = false, CancellationToken Token = default)
	{
		TClient? Result = default;

		try
		{
			while (Listener is { } Host)
			{
				var Context = await Host.GetContextAsync().WaitAsync(Token).ConfigureAwait(false);
				var Query = HttpUtility.ParseQueryString(Context.Request.Url?.Query ?? string.Empty);

				var Args = new AuthAcceptanceEventArgs
				{
					QueryValues = Query.AllKeys
						.WhereIsNotNull()
						.SelectMany(x => Query.GetValues(x).EmptyIfNull(), (Key, Value) => (Key, Value))
						.ToLookup(x => x.Key, x => x.Value, StringComparer.OrdinalIgnoreCase),
				};

				if (Args.Code is null && Args.State is null && !Args.QueryValues.Contains("error"))
				{
					Context.Response.StatusCode = (int)HttpStatusCode.NotFound;
					Context.Response.Close();
					continue;
				}

				string Page;
				try
				{
					Result = await ProcessRequestAsync(Args).ConfigureAwait(false);
					Page = Result is not null ? ProxyHosts.Default.GetSuccessUri() : ProxyHosts.Default.GetErrorUri();
				}
				catch (Exception ex)
				{
					await ProcessErrorAsync(Args, ex).ConfigureAwait(false);
					Page = ProxyHosts.Default.GetErrorUri(ex);
				}

				// The browser is sent on to the proxy's page, which tells the user how the sign-in went.
				Context.Response.Redirect(Page);
				Context.Response.Close();
				break;
			}
		}
		catch (Exception ex) when (ex is HttpListenerException or ObjectDisposedException or InvalidOperationException or OperationCanceledException)
		{
			// The host was stopped, or the wait cancelled, while waiting.
			ex.Ignore();
		}

		if (StopAfter)
			await StopHostAsync().ConfigureAwait(false);

		return Result;
	}
}
