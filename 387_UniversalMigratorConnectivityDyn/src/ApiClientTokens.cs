/*
 * Builds ApiClientToken values from a raw cookie value or from key/value pairs, and returns null
 * when no usable CrmOwinAuth value is found.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase;

public static class ApiClientTokens
{
    public static ApiClientToken FromCrmOwinAuthCookie(string Value)
    {
        var data = new Dictionary<string, string>
        {
            [ApiClientTokenNames.CrmOwinAuth] = Value.Coalesce()
        };

        return FromDictionary(data);
    }

    public static ApiClientToken FromDictionary(IEnumerable<KeyValuePair<string, string>> Values)
    {
        ApiClientToken ret = null;

        string crmOwinAuth = Values
            .EmptyIfNull()
            .Where(x => x.Key.AsText().Equals(ApiClientTokenNames.CrmOwinAuth))
            .Select(x => x.Value)
            .Coalesce();

        // A blank value yields null. Each literal plus is percent-encoded, so "ab+c" becomes
        // "ab%2Bc".
        if (crmOwinAuth.IsNotBlank())
        {
            ret = new()
            {
                CrmOwinAuth = crmOwinAuth.Replace("+", "%2B", StringComparison.InvariantCultureIgnoreCase)
            };
        }

        return ret;
    }
}
