/*
 * Holds the two raw cookie values read by FromAccessTokenAsync.
 */
namespace UniversalMigrator.Connectivity.LinkedIn;

public record ApiClientToken : DisplayRecord
{
	public global::System.String? SessionIdCookie { get; init; }

	public global::System.String? AccessTokenCookie { get; init; }
}
