/*
 * An endpoint for ActivityTagCategoryJson on ApiClient. Its only setup is passing the name
 * seltalio_pm__Activity_Tag_Category__c to EndpointBase.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ActivityTagCategoryEndpoint
    : EndpointBase<ActivityTagCategoryJson, ApiClient>
{
    public ActivityTagCategoryEndpoint()
        : base("seltalio_pm__Activity_Tag_Category__c")
    {

    }
}
