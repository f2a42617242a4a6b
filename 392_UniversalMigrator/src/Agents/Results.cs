/*
 * Records an agent's outcome: its name, a success flag, an error and item totals per type, with
 * empty defaults for the name and the totals.
 */
using System.Collections.Immutable;
using System;
using System.Diagnostics.CodeAnalysis;
using Framework;

namespace UniversalMigrator.Agents
{
    public record AgentResults : DisplayRecord
    {
        public string Agent
        {
            get;
            init;
        }
        public bool Success
        {
            get;
            init;
        }
        public Exception Error
        {
            get;
            init;
        }
        public ImmutableDictionary<Type, long> TotalsByType
        {
            get;
            init;
        }
        public AgentResults() : base()
        {
            Agent = "";
            TotalsByType = ImmutableDictionary<Type, long>.Empty;
        }

        /// <summary>
        /// The debugger view adds the agent name and shows Success as a success or error status.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Agent).Status.IsSuccessOrError(Success);
        }
    }

    public record QueryExtractorAgentResults : AgentResults;
}
