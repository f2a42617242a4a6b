/*
 * Fixes the generic client-info results record to Calendly's user and client types.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Calendly;

namespace UniversalMigrator.Common.Calendly.Agents;

public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
{
}
