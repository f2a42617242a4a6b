/*
 * Content version endpoint bound to ContentVersionJson and ApiClient, adding nothing to
 * ContentVersionEndpointBase.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ContentVersionEndpoint : ContentVersionEndpointBase<ContentVersionJson, ApiClient>
{
}
