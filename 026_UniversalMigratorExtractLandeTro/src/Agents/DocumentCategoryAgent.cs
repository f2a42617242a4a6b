/*
 * Maps each legacy document category from its cache into a single document-category frame, but
 * only when the document-category flag is enabled. Otherwise a category produces no output.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.LandeTro.Legacy;
using StorageFrame = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.DocumentCategoryPacket>;

namespace UniversalMigrator.Extract.LandeTro.Agents;

class DocumentCategoryAgent : Agent<DocumentCategory, Include_Any>
{
    public required UniversalMigrator.Agents.Include_DocumentCategory Include_DocumentCategory { protected get; init; }
    public required DocumentCategoryCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategory Input, QueryExtractorInputContext InputContext)
    {
        var id = GetDocumentCategoryId(Input.Id);

        if (FlagOptions.IsEnabled(Include_DocumentCategory))
        {
            // A disabled category is still emitted but marked inactive rather than skipped. Only
            // ReferenceCode and Subject are carried over besides the id and status.
            yield return new StorageFrame
            {
                Original =
                {
                    Status = (Input.IsEnabled) ? PacketStatus.Active : PacketStatus.Inactive,
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                }
            }
            .Create();
        }
    }

    /// <summary>
    /// The cache is enumerated directly as the category source, and Token is not used here.
    /// </summary>
    protected override IAsyncEnumerable<DocumentCategory> GetItemsAsync(CancellationToken Token) => Cache;
}
