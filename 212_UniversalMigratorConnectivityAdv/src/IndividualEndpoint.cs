/*
 * Individual endpoint typed to IndividualJson and ApiClient; its base supplies all behaviour.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class IndividualEndpoint : IndividualEndpointBase<IndividualJson, ApiClient>
{
}
