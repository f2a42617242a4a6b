/*
 * Converts each source document category into a document category packet when its include option
 * is enabled. The packet takes its subject from the matching document category picklist entry.
 */
using System.Xml.XPath;
using System.Security.Cryptography;

using UniversalMigrator;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Linkers;
using UniversalMigrator.Data.Readers;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using UniversalMigrator.Extract.MatterSphere.Legacy;
namespace UniversalMigrator.Extract.MatterSphere.Agents
{
    // The resulting output store.
    using Destination = LegacySchema;

    // The resulting output.
    using Output = object;

    internal class DocumentCategoryAgent : Agent<DocumentCategory, Include_Any>
    {
        /// <summary>
        /// Indicate if <see cref="DocumentCategoryPacket"/>s should be migrated or not.
        /// </summary>
        public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

        public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

        protected override async IAsyncEnumerable<Output> ConvertItemAsync(DocumentCategory Input, QueryExtractorInputContext InputContext)
        {
            // Derived before the option check, so it is computed even when nothing is yielded.
            var documentCategoryId = AgentExtensions.GetDocumentCategoryId(Input.Id);

            if (Include_DocumentCategory.IsEnabled(Default: false))
            {
                // The picklist is searched by the category's Id rather than its reference code,
                // and only when the packet is enabled; a missing entry leaves Subject as an empty
                // string.
                var item = Picklists.GetByIds(PicklistItemTypes.DocumentCategory, Input.Id).FirstOrDefault();

                // Unlike the department packets, only Subject is filled from the picklist entry,
                // and no Description is set.
                yield return new Frame<DocumentCategoryPacket>
                {
                    Original =
                    {
                        Id = documentCategoryId,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = item?.Subject ?? "",
                    }
                }.Create();
            }
        }
    }
}
