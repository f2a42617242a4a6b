using System.Net;

namespace UniversalMigrator.Connectivity.MerusCase;

/// <summary>
/// A signed-in browser session: its cookies and the user agent of the browser that holds them.
/// </summary>
public record SessionApiClientToken : DisplayRecord
{
	public string? UserAgent { get; init; }

	public ImmutableDictionary<string, string> Cookies { get; init; } = ImmutableDictionary<string, string>.Empty;

	/// <summary>
	/// The cookies as they are sent to the shard's host.
	/// </summary>
	public CookieContainer ToCookieContainer(Shard Shard)
	{
		var Container = new CookieContainer();
		var Uri = new Uri(Shard.Host.AbsoluteUri());
		foreach (var (Name, Value) in Cookies)
			Container.Add(Uri, new Cookie(Name, Value));
		return Container;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.AddCount(Cookies, nameof(Cookies));
}

public static class SessionApiClientTokens
{
	/// <summary>
	/// A session from the cookies of one host; null when they hold no session cookie.
	/// </summary>
	public static SessionApiClientToken? FromDictionary(string? UserAgent, IReadOnlyDictionary<string, string> Cookies)
	{
		SessionApiClientToken? ret = null;
		if (Cookies.TryGetValue(SessionCookieKeys.Session, out var Session) && Session.IsNotBlank())
		{
			ret = new()
			{
				UserAgent = UserAgent,
				Cookies = Cookies.ToImmutableDictionary(),
			};
		}
		return ret;
	}

	/// <summary>
	/// The session that a cookie container holds for the shard's host.
	/// </summary>
	public static SessionApiClientToken? FromCookieContainer(Shard Shard, CookieContainer Container, string? UserAgent = null)
		=> FromDictionary(UserAgent, Container.GetCookies(new Uri(Shard.Host.AbsoluteUri()))
			.GroupBy(x => x.Name)
			.ToDictionary(x => x.Key, x => x.First().Value));
}
