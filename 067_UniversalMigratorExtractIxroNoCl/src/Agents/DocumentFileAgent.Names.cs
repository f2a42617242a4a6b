// Not in the repository: the half of the agent that names the exported files and folders, written
// from its callers in DocumentFileAgent.cs.
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Extract.IxroNo.Clio.Agents
{
    internal partial class DocumentFileAgent
    {
        /// <summary>
        /// The entry's own name when human names are asked for; otherwise its id, a document
        /// keeping its extension, e.g. "Lease.pdf" with id 42 gives "42.pdf" and a folder "42".
        /// </summary>
        private static string GetName<T>(FileSystemEntryJson<T> Item, bool HumanNames) where T : FileSystemEntryJson<T>
        {
            if (HumanNames)
            {
                return Item.Name;
            }
            return Item is DocumentJson ? $@"{Item.Id}{Path.GetExtension(Item.Name)}" : $@"{Item.Id}";
        }

        /// <summary>
        /// The item's name with Prefix put before it, e.g. "report.pdf" with "{123}" gives
        /// "{123}report.pdf".
        /// </summary>
        private static string PrependToFileName<T>(T Item, string Prefix) where T : FileSystemExportItem => $@"{Prefix}{Item.Name}";
    }
}
