/*
 * Options for the document-file agent: a cache path that defaults from the string table, which the
 * engine-options constructor overwrites along with the enabled flag.
 */
using StringResources;

namespace UniversalMigrator.Extract.DocumentLocator.Agents;

internal record DocumentFileAgentOptions : AgentOptions
{
    private readonly string _Include_DocumentFile_CachePath = StringTable.GetString3(); public string Include_DocumentFile_CachePath { get => _Include_DocumentFile_CachePath; init => _Include_DocumentFile_CachePath = value; }

    public DocumentFileAgentOptions()
    {
    }

    public DocumentFileAgentOptions(MigrationEngineOptions Options) : base(Options)
    {
        Include_DocumentFile_CachePath = Options.Include_DocumentFile_CachePath;
        Enabled = Options.Include_DocumentFile;
    }
}
