/*
 * Turns each legacy document category into a single DocumentCategoryPacket, mapping its status and
 * copying its id as text with its reference code and subject.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PcLaw2021.Agents;

class DocumentCategoryAgent : Agent<DocumentCategory, Include_DocumentCategory>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory Input, QueryExtractorInputContext InputContext)
    {
        var Result = new Frame<DocumentCategoryPacket>
        {
            Original =
            {
                Status = GetPacketStatus(Input.Status),
                Id = $"{Input.Id}",
                ReferenceCode = Input.ReferenceCode,
                Subject = Input.Subject,
            },
        };

        // Exactly one packet is yielded per category, and no include toggle can suppress it.
        yield return Result.Create();
    }
}
