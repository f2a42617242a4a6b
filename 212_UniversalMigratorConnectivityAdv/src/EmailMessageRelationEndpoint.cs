/*
 * Email message relation endpoint typed to EmailMessageRelationJson and ApiClient; its base
 * supplies everything.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class EmailMessageRelationEndpoint : EmailMessageRelationEndpointBase<EmailMessageRelationJson, ApiClient>
{
}
