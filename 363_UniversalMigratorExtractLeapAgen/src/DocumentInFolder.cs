/*
 * Pairs a Leap document with its matter id and folder path, and shows it in debugger output as
 * folder/name.extension after the base display data.
 */
using UniversalMigrator.Connectivity.Leap;
namespace UniversalMigrator.Extract.Leap.Agents
{
    public record DocumentInFolder(string MatterId, string FolderPath, DocumentJson Document) : DisplayRecord
    {
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder
            (
                Builder
            )
            .Data
            .Add($"{FolderPath}/{Document.DocName}.{Document.Ext}");
        }
    }
}
