/*
 * Builds a token from key/value pairs. The values stored under the session cookie name are
 * coalesced, and a token is made only when the result is not blank. ApiClientTokenNames holds that
 * name and a case-insensitive set of all names.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ClioGrow;

public static class ApiClientTokens
{
	public static ApiClientToken? FromDictionary(IEnumerable<KeyValuePair<string, string>> Values)
	{
		ApiClientToken? ret = null;
		// A null sequence counts as empty, so it yields null rather than throwing.
		var SessionCookie = Values.EmptyIfNull().Where(x => x.Key.AsText().Equals(ApiClientTokenNames.SessionCookie)).Select(x => x.Value).Coalesce();
		if (SessionCookie.IsNotBlank()) ret = new() { SessionCookie = SessionCookie };

		return ret;
	}
}

public static class ApiClientTokenNames
{
	public static string SessionCookie => "_moneypenny_fauxton_session";

	public static ImmutableHashSet<string> All { get; } = new[] { SessionCookie }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase)!;
}
