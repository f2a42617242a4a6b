using System.Text.Json;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.LorraVex;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Extract.LorraVex.Agents;

namespace UniversalMigrator.Extract.LorraVex.Agents
{
    //Platform DocumentFile
    internal class DocumentFileAgent: Agent<UniversalMigrator.Extract.LorraVex.Legacy.DocumentFile, Include_Any>
    {
        /// <summary>
        /// These three include options are required at construction even though this class has no
        /// conversion of its own.
        /// </summary>
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }
        public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
        public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
    }
}
