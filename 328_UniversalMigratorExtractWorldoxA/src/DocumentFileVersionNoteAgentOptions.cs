/*
 * Options record for the version note agent, switched on or off by the engine's
 * Include_DocumentFileVersionNote setting.
 */
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record DocumentFileVersionNoteAgentOptions
  : AgentOptions
{
  public DocumentFileVersionNoteAgentOptions()
    : base()
  { }

  public DocumentFileVersionNoteAgentOptions( MigrationEngineOptions Options )
  : this()
  {
    base.Enabled = Options.Include_DocumentFileVersionNote;
  }
}
