/*
 * Content folder endpoint bound to ContentFolderJson and ApiClient, adding nothing to
 * ContentFolderEndpointBase.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ContentFolderEndpoint : ContentFolderEndpointBase<ContentFolderJson, ApiClient>
{
}
