/*
 * Holds the session cookie that authenticates requests. It turns the cookie into a name-to-value
 * dictionary, matched without regard to case, which the client's authenticated request builder
 * attaches to each request.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public record ApiClientToken : DisplayRecord
{
	public required string SessionCookie { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(SessionCookie);

	public IDictionary<string, string> ToCookieDictionary() => new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
	{
		{ ApiClientTokenNames.SessionCookie, SessionCookie }
	};
}
