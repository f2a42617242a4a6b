/*
 * Names of the verification input and the session cookie. All holds both in a case-insensitive
 * set, so lookups match either name in any casing.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel;

public static class ApiClientTokenNames
{
	public static string RequestVerificationToken { get; } = HtmlAgilityPack.InputNodeNames.RequestVerificationToken;
	public static string ApplicationCookie { get; } = "fv.tracking.sessionid";

	public static ImmutableHashSet<string> All { get; } = new[]
	{
		RequestVerificationToken,
		ApplicationCookie,
	}.ToImmutableHashSet( StringComparer.InvariantCultureIgnoreCase );
}
