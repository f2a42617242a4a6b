/*
 * Adapts the shared scope resolver base to SharePoint API client authentication results and this
 * extractor's option record.
 */
using UniversalMigrator.Common.Sharepoint.Agents;

namespace UniversalMigrator.Extract.Sharepoint.Agents;

internal class ScopeResolverAgent(IEnumerable<AuthenticationAgentResults<Connectivity.Sharepoint.ApiClient>>? ApiClientResults) : ScopeResolverAgentBase<ScopeResolverAgentOptions>(ApiClientResults)
{
}
