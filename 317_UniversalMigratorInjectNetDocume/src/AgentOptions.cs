/*
 * Options for an injector agent that is switched on only when a cabinet was resolved.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;

namespace UniversalMigrator.Inject.NetDocuments;

record AgentOptions : ConcurrentInjectorAgentOptionsBase
{
   protected override Type EqualityContract => TypeOf<AgentOptions>.Raw;

   public AgentOptions()
   {
   }

   public AgentOptions(MigrationEngineOptions Options,
      ScopeResolverAgentResults? ResolvedCabinet)
   {
      // A null cabinet result or a null Value leaves the agent disabled.
      Enabled = ResolvedCabinet?.Value != null;
   }
}
