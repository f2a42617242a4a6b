/*
 * Fetches the API's list of enumerations in a single request.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public class EnumerationEndpoint : Endpoint
{
    public Task<EnumerationListJson> ListAsync() =>
        ApiClient.GetAsync<EnumerationListJson>(/*lang=http,strict*/ "enumerations");
}
