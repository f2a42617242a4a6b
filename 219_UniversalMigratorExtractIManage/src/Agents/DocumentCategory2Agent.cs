/*
 * Converts each DocumentCategory2 input into a DocumentCategoryPacket frame when
 * Include_DocumentCategory is enabled, linking it to a parent category whose id comes from only
 * the first part of the input's two-part id.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.IManage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManage.Agents {
    internal class DocumentCategory2Agent: Agent<DocumentCategory2, Include_Any> {
        public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory2 Input, QueryExtractorInputContext InputContext) {
            // The packet's own id is built from both parts of the input's id.
            var DocumentCategoryId = AgentHelpers.GetDocumentCategory2Id(Input.Id.Item1, Input.Id.Item2);
            // When the include is disabled, nothing is yielded, so this input produces no output.
            if (Include_DocumentCategory.IsEnabled()) yield return new Frame<DocumentCategoryPacket>() {
                Original = {
                    Id = DocumentCategoryId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    ParentDocumentCategory = {
                        Id = AgentHelpers.GetDocumentCategory1Id(Input.Id.Item1)
                    }
                }
            }.Create();
        }
    }
}
