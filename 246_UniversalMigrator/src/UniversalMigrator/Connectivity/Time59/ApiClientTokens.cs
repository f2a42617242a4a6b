/*
 * Builds a token from name/value pairs by picking the values whose key matches the SessionId name;
 * returns null unless a non-blank session id results.
 */
namespace UniversalMigrator.Connectivity.Time59;

public static class ApiClientTokens {
    public static ApiClientToken? FromDictionary(IEnumerable<KeyValuePair<String, String>> Values) {
        ApiClientToken? ret = null;
        var SessionId = Values.EmptyIfNull()
            .Where(x => x.Key.AsText().Equals([ApiClientTokenNames.SessionId]))
            .Select(x => x.Value)
            .Coalesce();
        if (SessionId.IsNotBlank()) {
            ret = new ApiClientToken {
                SessionId = SessionId
            };
        }
        return ret;
    }
}
