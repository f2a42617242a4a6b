/*
 * Abstract agent base for this extractor, binding the shared AgentBase to this extractor's
 * AgentArgs.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents
{
    internal abstract class Agent<TOptions> : UniversalMigrator.Agents.AgentBase<TOptions, AgentArgs>
        where TOptions : class
    {
    }
}
