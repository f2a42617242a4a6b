/*
 * Builds the browser address where a user grants an application access, pointed at the shard's web
 * host. The Application overload unpacks its fields, the array overload turns the scope list into
 * one string, and the string overload assembles the query. When the shard is null or the key is
 * blank, the a.ac value is returned unchanged.
 */
using System.Collections.Immutable;

using a = Arguments;

namespace UniversalMigrator.Connectivity.Cal;

/// <summary>
/// https://app.clio.com/nc/#/settings/developer_applications/docs
/// https://www.clio.com/developers/api-reference/api-authentication/#obtaining-the-code
/// </summary>
public static class AuthorizationUrl
{
	/// <summary>
	/// https://app.clio.com/nc/#/settings/developer_applications/docs
	/// https://www.clio.com/developers/api-reference/api-authentication/#obtaining-the-code
	/// </summary>
	public static string ForApplication(Application? Application, string? State = null)
		=> ForShard(Application?.Shard, Application?.Key, Application?.RedirectUri, Application?.Scopes, State);

	/// <summary>
	/// https://www.clio.com/developers/api-reference/api-authentication/#obtaining-the-code
	/// </summary>
	public static string ForShard(Shard? Shard, string? Key, string? RedirectUri, ImmutableArray<string>? Scopes, string? State = null)
	{
		// A null scope array is treated as empty before it is joined, so the string overload never
		// receives scopes built from a null array.
		var scopes = Scopes.EmptyIfNull().JoinComma();
		return ForShard(Shard, Key, RedirectUri, scopes, State);
	}

	/// <summary>
	/// https://app.clio.com/nc/#/settings/developer_applications/docs
	/// </summary>
	public static string ForShard(Shard? Shard, string? Key, string? RedirectUri, string? Scopes, string? State = null)
	{
		var uri = a.ac;
		// Only Shard and Key are checked. RedirectUri, Scopes and State go into the query as
		// given, and State is null unless the caller supplies it.
		if (Shard is not null && Key.IsNotBlank())
		{
			// https://www.clio.com/developers/api-reference/api-authentication/#obtaining-the-code
			var auth = Shard.Web.AbsoluteUri(a.ad,
				[
					(a.af, a.lf),
					(a.ah, Key),
					(a.ak, RedirectUri),
					(a.am, Scopes),
					(a.ao, State)
				]);

			uri = auth;
		}
		return uri;
	}
}
