/*
 * Content document link endpoint bound to ContentDocumentLinkJson and ApiClient, adding nothing to
 * its base.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ContentDocumentLinkEndpoint : ContentDocumentLinkEndpointBase<ContentDocumentLinkJson, ApiClient>
{
}
