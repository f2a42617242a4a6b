/*
 * Maps each legacy DocumentCategory1 row to one document category packet whose id is derived from
 * the row's Id, copying its reference code and subject.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.IManage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManage.Agents
{
    internal class DocumentCategory1Agent : Agent<DocumentCategory1, Include_Any>
    {
        public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory1 Input, QueryExtractorInputContext InputContext)
        {
            string DocumentCategoryId = AgentHelpers.GetDocumentCategory1Id(Input.Id);

            // When the document category include is off, the row yields nothing, so no packet is
            // produced for it.
            if (Include_DocumentCategory.IsEnabled())
            {
                yield return new Frame<DocumentCategoryPacket>()
                {
                    Original =
                    {
                        Id = DocumentCategoryId,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = Input.Subject,
                    },
                }.Create();
            }
        }
    }
}
