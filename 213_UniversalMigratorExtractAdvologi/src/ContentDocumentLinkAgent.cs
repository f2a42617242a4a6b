/*
 * Turns each cached document-link record into an unmapped-relationship frame. The frame's child is
 * the content document, typed as a document file packet, and its parent is the linked entity. The
 * frame id is the link record's own id, or empty when that id is null. Nothing is yielded while
 * Include_UnmappedRelationship is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

#pragma warning disable
[Inject<ContentDocumentAssociationApiQuery>(nameof(Cache))]
[Inject<TableNameResolver>(nameof(TableNames))]
[Inject<Include_UnmappedRelationship>(nameof(Include_UnmappedRelationship))]
#pragma warning restore
internal partial class ContentDocumentLinkAgent
  : Agent<ContentDocumentLinkJson, Include_Any>
{
  protected override async IAsyncEnumerable<object> ConvertItemAsync(ContentDocumentLinkJson Input,
                                                                     QueryExtractorInputContext InputContext,
                                                                     ApiClient ApiClient)
  {
    var Id = Input.Id ?? String.Empty;

    if (Include_UnmappedRelationship.IsEnabled())
    {
      var Status = GetPacketStatus(Input);

      // A single candidate is passed here: the content document id, or an empty string when it is
      // null, paired with the document-file table.
      var (ChildId, ChildType) = new[] { (Input.ContentDocumentId ?? String.Empty, MigrationDbContextTables.DocumentFilePacket) }.FirstValidOrBlank();

      // There are two parent candidates: the first is the parent resolved by TableNames, and the
      // second is the raw linked entity id paired with the table name looked up for that id.
      var (EntityId, EntityType) = new[]
      {
        TableNames.GetParent(Input.LinkedEntityId),

        (Input.LinkedEntityId ?? String.Empty, TableNames.GetTableNameById(Input.LinkedEntityId).Coalesce())
      }
      .FirstValidOrBlank();

      var Frame = new Frame<UnmappedRelationshipPacket>
      {
        Original =
        {
          Status = Status,
          Id = Id,

          Parent =
          {
            Type = EntityType,
            Id = EntityId,
          },

          Child =
          {
            Type = ChildType,
            Id = ChildId,
          }
        },
      };

      // The content is the whole link record, serialized as it came from the cache.
      Frame.Source.Content = Serialize(Input);

      Frame.Source.View_Url = GetViewUrl(Input);

      yield return Frame.WithMeta(Input).Create();
    }
  }

  /// <summary>
  /// Items come straight from the injected ContentDocumentAssociationApiQuery cache.
  /// </summary>
  protected override IAsyncEnumerable<ContentDocumentLinkJson> GetItemsAsync(CancellationToken Token)
    => Cache;
}
