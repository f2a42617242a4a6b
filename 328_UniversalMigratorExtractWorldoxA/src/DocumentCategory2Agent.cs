/*
 * Turns each cached second-level category row into one DocumentCategoryPacket frame that links
 * back to its first-level parent. GetItemsAsync feeds rows from the shared
 * DocumentCategory2CsvCache, and ConvertItemAsync copies each row's status and subject into the
 * packet along with IDs derived from its codes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class DocumentCategory2Agent :
    Agent<DocumentCategory2Csv, DocumentCategory2AgentOptions>
{
    public required DocumentCategory2CsvCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        DocumentCategory2Csv Input,
        QueryExtractorInputContext InputContext)
    {
        // The packet's own Id is derived from both the Category 1 and Category 2 codes, while the
        // parent reference below uses the Category 1 code alone; the raw Category 2 code is kept
        // as ReferenceCode.
        var id = GetDocumentCategoryId(Input.DocumentCategory1_Id, Input.DocumentCategory2_Id);

        yield return new Frame<DocumentCategoryPacket>
        {
            Original =
            {
                Status = Input.DocumentCategory2_Status,
                Id = id,
                ReferenceCode = Input.DocumentCategory2_Id,
                Subject = Input.DocumentCategory2_Subject,
                ParentDocumentCategory =
                {
                    Id = GetDocumentCategoryId(Input.DocumentCategory1_Id),
                }
            }
        }.Create();
    }
    protected override IAsyncEnumerable<DocumentCategory2Csv> GetItemsAsync(CancellationToken Token) => Cache.Values.ToAsyncEnumerable();
}
