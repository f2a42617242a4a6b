/*
 * Content workspace endpoint bound to ContentWorkspaceJson and ApiClient, adding nothing to its
 * base.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ContentWorkspaceEndpoint : ContentWorkspaceEndpointBase<ContentWorkspaceJson, ApiClient>
{
}
