/*
 * Options for the document file agent that set its thread count and let the Include_DocumentFile
 * flag switch it off.
 */
namespace UniversalMigrator.Inject.NetDocuments.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;

internal record DocumentFileAgentOptions : DocumentContentAgentOptions
{
    public DocumentFileAgentOptions() : base() { }

    public DocumentFileAgentOptions(MigrationEngineOptions Options, ScopeResolverAgentResults ResolvedCabinet) : base(Options, ResolvedCabinet)
    {
        // If no thread count is configured, the agent falls back to the shared web request
        // concurrency.
        Threads = Options.Include_DocumentFile_Threads ?? AgentConcurrency.WebRequests;
        // The &= can only turn off what the base constructor enabled and never turns the agent on
        // by itself.
        Enabled &= FlagOptions.IsEnabled(Options.Include_DocumentFile, false);
    }
}
