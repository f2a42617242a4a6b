/*
 * Content document history endpoint bound to ContentDocumentHistoryJson and ApiClient, adding
 * nothing to its base.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ContentDocumentHistoryEndpoint : ContentDocumentHistoryEndpointBase<ContentDocumentHistoryJson, ApiClient>
{
}
