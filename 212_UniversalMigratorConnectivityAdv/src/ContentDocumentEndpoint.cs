/*
 * Content document endpoint bound to ContentDocumentJson and ApiClient, adding nothing to
 * ContentDocumentEndpointBase.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ContentDocumentEndpoint : ContentDocumentEndpointBase<ContentDocumentJson, ApiClient>
{
}
