/*
 * Pages and fetches contact categories by string key.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

using Json;

public class ContactCategoryEndpoint : Endpoint<string, ContactCategoryJson>
{
    protected override string GetPageFragment() =>
        /*lang=http,strict*/ "contacts/categories";
}
