/*
 * Options for the document-folder injector: the engine-options constructor enables the agent only
 * when the folder options say folders are included.
 */
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Common.IxroNo;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Injectors;

internal record DocumentFolderAgentOptions : AgentOptions
{
    public DocumentFolderAgentOptions() : base()
    {
    }

    public DocumentFolderAgentOptions(MigrationEngineOptions Options) : base()
    {
        Enabled = Options.FolderOptions.Include;
    }
}
