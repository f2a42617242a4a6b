/*
 * Converts one legacy document category row into at most one DocumentCategoryPacket frame carrying
 * its reference code and description, and yields nothing when the document category include is
 * disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class DocumentCategoryAgent
    : Agent<DocumentCategory, Include_Any>
{
    public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory Input, QueryExtractorInputContext InputContext)
    {
        // The packet Id is the legacy Id rendered as text, so the same row always maps to the same
        // Id.
        var Packet_DocumentCategory_Id = $"{Input.Id}";

        if (Include_DocumentCategory.IsEnabled())
            yield return new Frame<DocumentCategoryPacket>
            {
                Original =
                {
                    Id = Packet_DocumentCategory_Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Description,
                }
            }
            .WithMeta(Input)
            .CreateIfValid();
    }
}
