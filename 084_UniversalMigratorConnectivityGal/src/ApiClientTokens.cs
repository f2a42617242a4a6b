/*
 * Builds an ApiClientToken from key/value pairs, or returns null unless device id, user token and
 * organization id are all present and non-blank.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public static class ApiClientTokens
{
    public static ApiClientToken FromDictionary(IEnumerable<KeyValuePair<string, string>> Values)
    {
        ApiClientToken? result = null;

        // Keys are matched with string Equals, which is case-sensitive, unlike
        // ApiClientTokenNames.All; every value under a matching key is passed to Coalesce.
        string deviceId = Values.EmptyIfNull().Where(x => x.Key.AsText().Equals(ApiClientTokenNames.DeviceId)).Select(x => x.Value).Coalesce();
        string userToken = Values.EmptyIfNull().Where(x => x.Key.AsText().Equals(ApiClientTokenNames.UserToken)).Select(x => x.Value).Coalesce();
        string organizationId = Values.EmptyIfNull().Where(x => x.Key.AsText().Equals(ApiClientTokenNames.OrganizationId)).Select(x => x.Value).Coalesce();

        // If any one of the three values is blank, no partial token is made and null is returned.
        if (deviceId.IsNotBlank() && userToken.IsNotBlank() && organizationId.IsNotBlank())
        {
            result = new()
            {
                DeviceId = deviceId,
                UserToken = userToken,
                OrganizationId = organizationId
            };
        }

        return result;
    }
}
