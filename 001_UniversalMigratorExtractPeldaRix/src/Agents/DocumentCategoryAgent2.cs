/*
 * Turns second-level picklist entries into document category frames that point back to a
 * first-level parent. GetItemsAsync keeps only entries whose parent, looked up by PicklistItem1Id
 * in ParentCache, has type DocumentCategory. ConvertItemAsync maps the subject and parent
 * reference and yields one frame, or nothing when the switch is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class DocumentCategoryAgent2
       : Agent<PicklistItem2, Include_Any>
{
  public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

  public required PicklistItem1Cache ParentCache { protected get; init; }

  public required PicklistItem2Cache Cache { protected get; init; }

  protected override async IAsyncEnumerable<object>
    ConvertItemAsync(PicklistItem2 Input,
                     QueryExtractorInputContext InputContext)
  {
    var Id = GetGroupItem2Id(Input.Id);

    if (Include_DocumentCategory.IsEnabled()
          is false) yield break;

    var Output = new Frame<DocumentCategoryPacket>
                 {
                   Original =
                     {
                       Id = Id,
                       Subject = Input.Subject,
                       ParentDocumentCategory =
                         {
                           Id =
                             GetGroupItem1Id(Input.PicklistItem1Id)
                         }
                     }
                 }.Create();

    yield return Output;
  }

  protected override IAsyncEnumerable<PicklistItem2>
    GetItemsAsync(CancellationToken Token) =>
    this.Cache.SafeValues
        .Where(x => ParentCache.ById.TryGetValue(x.PicklistItem1Id)
                      is { PicklistType: PicklistType.DocumentCategory })
        .ToAsyncEnumerable();
}
