/*
 * Email message endpoint typed to EmailMessageJson and ApiClient; its base supplies everything.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class EmailMessageEndpoint : EmailMessageEndpointBase<EmailMessageJson, ApiClient>
{
}
