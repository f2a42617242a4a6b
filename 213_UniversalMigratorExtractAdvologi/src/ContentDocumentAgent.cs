/*
 * Turns each cached content document into document-file frames, one per entity the document is
 * linked to. A document whose extension equals NoteExtension is a note: its link list stays empty,
 * so the loop yields nothing for it. Any other document is an attachment, and its links are looked
 * up through the Relationships lookup by document id. An attachment with no links gets one empty
 * link, so it still yields a single frame. Frames are only created when Include_DocumentFile is
 * enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using static UniversalMigrator.Connectivity.SalesForceBase.Json.ContentDocuments;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

#pragma warning disable
[Inject<ContentDocumentApiQuery>(nameof(Cache))]
[Inject<ContentDocumentAssociationLookup_ByContentDocumentId>(nameof(Relationships))]
[Inject<TableNameResolver>(nameof(TableNames))]
[Inject<Include_DocumentFile>(nameof(Include_DocumentFile))]
#pragma warning restore
internal partial class ContentDocumentAgent
  : Agent<ContentDocumentJson, Include_Any>
{
  protected override async IAsyncEnumerable<object> ConvertItemAsync(ContentDocumentJson Input,
                                                                     QueryExtractorInputContext InputContext,
                                                                     ApiClient ApiClient)
  {
    // Only an exact match with NoteExtension counts as a note; every other extension value is
    // handled as an attachment.
    var IsAttachment = !NoteExtension.Equals(Input.FileExtension);

    var Links = new List<string>();

    /* Only downloads documents associated to an attachment,
     * where notes have no identity with a linked entity. */
    if (IsAttachment)
    {
      Links = await GetContentLinksAsync(Input.Id, Relationships).DefaultAwait();

      // Without this placeholder the loop below would not run, and an unlinked attachment would
      // produce no frame at all.
      if (Links.IsEmpty()) Links.Add(String.Empty /* To show the document */);
    }

    // This is serialized once, before the loop, so every frame for this document carries the same
    // content, including the full list of links.
    var Source = Serialize(new { Data = Input, Links });

    foreach (var Link in Links)
    {
      // Both the document id and the link go into the id, so a document linked to two entities
      // produces two distinct frame ids.
      var Id = Frame.AggregateId(Input.Id ?? String.Empty, Link);

      var Status = GetPacketStatus(Input);

      var (ParentType, ParentId) = TableNames.GetParent(Link);

      // Notes never reach this point, because their Links list is empty and the loop body does not
      // run for them.
      if (IsAttachment && Include_DocumentFile.IsEnabled())
      {
        var DocumentFileFrame = new Frame<DocumentFilePacket>
        {
          Original =
          {
            Status = Status,
            Id = Id,
          },
        };

        DocumentFileFrame.Original.File.Name = Input.Title ?? String.Empty;
        DocumentFileFrame.Original.File.Extension = Input.FileExtension ?? String.Empty;

        DocumentFileFrame.Original.Parent = PolymorphicIds.From(ParentType, ParentId);

        DocumentFileFrame.Source.Content = Source;

        DocumentFileFrame.Source.View_Url = GetViewUrl(Input);

        yield return DocumentFileFrame.WithMeta(Input).Create();
      }
    }
  }

  /// <summary>
  /// Items come straight from the injected ContentDocumentApiQuery cache.
  /// </summary>
  protected override IAsyncEnumerable<ContentDocumentJson> GetItemsAsync(CancellationToken Token)
    => Cache;
}
