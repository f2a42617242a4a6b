/*
 * Holds the program path and argument list for the process-start agent; both default to empty.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Agents
{
    public abstract record ProcessStartAgentOptions : AgentOptionsBase
    {
        public string Process_FullPath { get; init; } = "";
        public ImmutableList<string> Process_Parameters { get; init; } = [];
    }
}
