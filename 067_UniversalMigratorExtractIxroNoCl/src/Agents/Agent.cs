/*
 * Base class for this extractor's agents, fixing the agent argument type of AgentBase to
 * NoAgentArgs.
 */
using CYNOVIA.Clio.Caching;
using System.Collections.Immutable;
using UniversalMigrator.Agents;


namespace UniversalMigrator.Extract.IxroNo.Clio.Agents
{
    internal abstract class Agent<TOptions> : AgentBase<TOptions, NoAgentArgs> where TOptions : class
    {
   
    }
}
