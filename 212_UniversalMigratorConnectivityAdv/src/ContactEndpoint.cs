/*
 * Contact endpoint typed to ContactJson and ApiClient; ContactEndpointBase supplies all of its
 * behaviour.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ContactEndpoint : ContactEndpointBase<ContactJson, ApiClient>
{
}
