/*
 * Turns first-level picklist entries whose PicklistType is DocumentCategory into document category
 * frames. GetItemsAsync filters the cached entries by that type. ConvertItemAsync copies one
 * entry's id, reference code, subject, description and created/updated audit fields into a
 * DocumentCategoryPacket and yields a single frame.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class DocumentCategoryAgent1
       : Agent<PicklistItem1, Include_Any>
{
  public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

  public required PicklistItem1Cache Cache { protected get; init; }

  protected override async IAsyncEnumerable<object>
    ConvertItemAsync(PicklistItem1 Input,
                     QueryExtractorInputContext InputContext)
  {
    // When the switch is off the method yields nothing, so the caller gets an empty sequence
    // rather than a frame.
    if (Include_DocumentCategory.IsEnabled()
          is false) yield break;

    // DocumentCategoryAgent2 uses this same GetGroupItem1Id mapping for its parent reference, so
    // changing it here breaks that link.
    var Id = GetGroupItem1Id(Input.Id);

    var Output = new Frame<DocumentCategoryPacket>
                     {
                       Original =
                         {
                           Id            = Id,
                           ReferenceCode = Input.ReferenceCode,
                           Subject       = Input.Subject,
                           Description   = Input.Description,
                           Created =
                             {
                               At = GetCreatedAt(Input),
                               By = GetCreatedBy<long>(Input).FromUser()
                             },
                           Updated =
                             {
                               At = GetUpdatedAt(Input),
                               By = GetUpdatedBy<long>(Input).FromUser()
                             }
                         }
                     }.Create();

    yield return Output;
  }

  protected override IAsyncEnumerable<PicklistItem1>
    GetItemsAsync(CancellationToken Token) =>
    this.Cache.SafeValues
        .Where(x => x.PicklistType == PicklistType.DocumentCategory)
        .ToAsyncEnumerable();
}
