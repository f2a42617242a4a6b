/*
 * Resolves the cabinet scope from API client authentication results, inheriting all behaviour from
 * the scope resolver base.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal class CabinetResolverAgent (IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : ScopeResolverAgentBase<CabinetResolverAgentOptions> (ApiClientResults)
{
}
