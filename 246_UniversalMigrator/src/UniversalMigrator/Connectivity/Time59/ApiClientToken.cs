/*
 * Holds the session id and turns it into a one-entry, case-insensitive name/value map for use as
 * cookies.
 */
namespace UniversalMigrator.Connectivity.Time59;

public record ApiClientToken : DisplayRecord {
    public required String SessionId { get; init; }

    public IDictionary<String, String> ToDictionary() {
        var ret = new Dictionary<String, String>(StringComparer.InvariantCultureIgnoreCase) {
            { ApiClientTokenNames.SessionId, SessionId },
        };
        return ret;
    }
}
