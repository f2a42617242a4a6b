/*
 * Turns each folder-to-folder tag relation row into one tag link packet. The tag id comes from the
 * lookup code mapping, and the target is the related folder's packet id in the folder packet
 * table.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen.Agents;


class DocumentFolderTagRelatedDocumentFolderAgent : Agent<DocumentFolderTagRelatedDocumentFolder, Include_Any>
{
  public required Include_DocumentFolderCustomFieldValue Include_DocumentFolderCustomFieldValue { protected get; init; }
  public required UserCache_ByUserName UserCache { protected get; init; }


  protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFolderTagRelatedDocumentFolder Input, QueryExtractorInputContext InputContext)
  {
    // from DocumentFolderTagRelatedDocumentFolder type - as part of the Source
    string DocumentFolderTagRelatedDocumentFolderPacketId = GetDocumentFolderTagRelatedDocumentFolderId(Input.Id);

    if (Include_DocumentFolderCustomFieldValue.IsEnabled())
    {
      // Actual Relationship from DoucmentFolder
      string TagId = GetLookUpCodeId(Input.TagId);
      // Mapped with the same helper the folder agent uses for its ids, so the link targets the id
      // that agent gives its folder packets.
      string RelatedToId = GetDocumentFolderId(Input.RelatedToId);
      Frame<TagRelatedEntityPacket> TagRelatedEntityPacket =
        new()
        {
          Original =
          {
            Id = DocumentFolderTagRelatedDocumentFolderPacketId,
            Tag =
            {
              Id = TagId,
            },
            RelatedTo = PolymorphicIds.From(RelatedToId, MigrationDbContextTables.DocumentFolderPacket),
          },
          Source =
            {
              Content = base.SerializeToString(Input),
            },
        };

      yield return TagRelatedEntityPacket.CreateIfValid();
    }
  }
}
