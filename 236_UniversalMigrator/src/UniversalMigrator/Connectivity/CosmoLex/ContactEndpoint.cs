/*
 * Pages and fetches contact records by string key.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

using Json;

public class ContactEndpoint : Endpoint<string, ContactJson>
{
    protected override string GetPageFragment() =>
        /*lang=http,strict*/ "contacts";
}
