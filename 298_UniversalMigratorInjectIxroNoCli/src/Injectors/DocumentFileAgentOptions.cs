/*
 * Options for the document-file injector: the engine-options constructor enables the agent only
 * when the file options say files are included.
 */
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Common.IxroNo;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Injectors;

internal record DocumentFileAgentOptions : AgentOptions
{
    public DocumentFileAgentOptions() : base()
    {
    }

    public DocumentFileAgentOptions(MigrationEngineOptions Options) : base()
    {
        Enabled = Options.FileOptions.Include;
    }
}
