/*
 * Content version comment endpoint bound to ContentVersionCommentJson and ApiClient, adding
 * nothing to its base.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ContentVersionCommentEndpoint : ContentVersionCommentEndpointBase<ContentVersionCommentJson, ApiClient>
{
}
