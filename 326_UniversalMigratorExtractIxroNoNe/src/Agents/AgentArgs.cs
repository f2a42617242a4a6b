/*
 * Carries the API client results and the resolved cabinet scope as agent arguments.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal record AgentArgs (ApiClientInfoResults ApiClients, ScopeResolverAgentResults Cabinet) : AgentBaseArgs;
