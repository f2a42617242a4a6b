/*
 * Drives a browser login by opening the shard's authorization page and watching every request the
 * page makes for a code query parameter. Request event handlers fill a concurrent queue,
 * deduplicated case-insensitively. DetectAsync drains that queue, exchanging captured codes for an
 * ApiClient until one exchange succeeds. Both sides use the same NdImportNew application for the
 * shard, so the authorization URL and the code exchange match.
 */
using System.Collections.Concurrent;
using System.Text.Json;
using Microsoft.Playwright;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class AuthenticationBrowser_FromApp : AuthenticationBrowser<ApiClient?>
{
	public required Shard Shard { protected get; init; }

	private ConcurrentQueue<string> Codes { get; } = new ConcurrentQueue<string>();


	/// <summary>
	/// Case-insensitive set of every code seen, so a code reported by the request, finished and
	/// failed events is queued only once. "ABC" arriving after "abc" is also skipped.
	/// </summary>
	private ConcurrentHashSet<string> Codes_Found { get; } = new ConcurrentHashSet<string>((IEqualityComparer<string>)StringComparer.InvariantCultureIgnoreCase);


	private Application? GetApp()
	{
		return Connectivity.NetDocuments.GlobalApplications.NdImportNew.ForShard(Shard);
	}

	protected override async Task<string?> GetUriAsync()
	{
		// Falls back to the shard's user host page when there is no application or its redirect
		// URI is blank.
		string ret = Shard.UserHost.AbsoluteUri();
		Application item = GetApp();
		if (item != null)
		{
			string redirectUri = item.RedirectUri;
			if (redirectUri != null && redirectUri.IsNotBlank())
			{
				ret = AuthorizationUrl.ForApplication(item, redirectUri);
			}
		}
		return ret;
	}

	protected override async Task<IPage?> CreatePageAsync(IPlaywright? Driver, IBrowser? Browser, IBrowserContext Context)
	{
		IPage Ret = await base.CreatePageAsync(Driver, Browser, Context).DefaultAwait();
		Ret.Request += Ret_Request;
		Ret.PageError += Ret_PageError;
		Ret.RequestFailed += Ret_RequestFailed;
		Ret.RequestFinished += Ret_RequestFinished;
		return Ret;
	}

	private void Ret_RequestFinished(object? sender, IRequest e)
	{
		TryDetectCode(sender, e);
	}

	private void Ret_RequestFailed(object? sender, IRequest e)
	{
		TryDetectCode(sender, e);
	}

	private void Ret_PageError(object? sender, string e)
	{
	}

	private void Ret_Request(object? sender, IRequest e)
	{
		TryDetectCode(sender, e);
	}

	/// <summary>
	/// A failure reading or parsing the URL leaves nothing queued. For example, an empty URL makes
	/// the Uri constructor throw, and that exception is ignored.
	/// </summary>
	private void TryDetectCode(object? sender, IRequest e)
	{
		string Url = "";
		try
		{
			Url = e.Url;
		}
		catch (Exception ex)
		{
			ex.Ignore();
		}
		try
		{
			// For a query such as ?code=abc&state=1 this yields abc. With no code parameter the
			// result is null and nothing is queued.
			string item = System.Web.HttpUtility.ParseQueryString(new Uri(Url).Query).GetValues("code").EmptyIfNull().FirstOrDefault();
			if (item != null && Codes_Found.TryAdd(item))
			{
				Codes.Enqueue(item);
			}
		}
		catch (Exception ex2)
		{
			ex2.Ignore();
		}
	}

	protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
	{
		ApiClient ret = null;
		// Each dequeued code is tried in turn and is removed even if its exchange throws. The loop
		// ends at the first client, or returns null once the queue is empty.
		while (ret == null && Codes.TryDequeue(out var Code))
		{
			try
			{
				Application item = GetApp();
				if (item != null && Code.IsNotBlank())
				{
					ret = await ApiClient.FromAuthCodeAsync(item, item.RedirectUri, Code, Token).DefaultAwait();
				}
			}
			catch (Exception ex)
			{
				ex.Ignore();
			}
		}
		return ret;
	}
}
