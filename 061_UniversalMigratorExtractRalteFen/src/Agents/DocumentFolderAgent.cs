/*
 * Turns each folder in the folder cache into migration packets: the folder itself, a fixed set of
 * custom field values, one tag link per folder type subject, and a note. Each group is emitted
 * only when its include switch is enabled. All child packets point back to the folder through the
 * same folder packet id and table pair. The cache supplies the items and also resolves folder
 * paths.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen.Agents;


/// <summary>
/// Agent over DocumentFolder items; the required properties below are injected switches and caches
/// that ConvertItemAsync reads for each item.
/// </summary>
class DocumentFolderAgent : Agent<DocumentFolder, Include_Any>
{
  public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
  public required Include_DocumentFolderNote Include_DocumentFolderNote { protected get; init; }
  public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }
  public required Include_TagRelatedDocumentFolder Include_TagRelatedDocumentFolder { protected get; init; }
  /// <summary>
  /// Lookup codes keyed by category and subject; used to map status, jurisdiction and folder type
  /// subjects to ids.
  /// </summary>
  public required LookUpCodeCache_ByLookUpCodeCategory_BySubject FolderCategories { protected get; init; }
  public required FoldersCache FoldersCache { protected get; init; }
  public required UserCache_ByUserName UserCache { protected get; init; }


  /// <summary>
  /// Streams zero or more packets for one folder. As an async iterator it runs only when
  /// enumerated, and a switch that is off just skips its block.
  /// </summary>
  protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFolder Input, QueryExtractorInputContext InputContext)
  {
    // from DoucmentFolder type - as part of the Source
    string DocumentFolderPacketId = GetDocumentFolderId(Input.Id);
    string DocumentFolderPacketTable = MigrationDbContextTables.DocumentFolderPacket;
    // Resolved once because the folder packet and every custom field packet reuse the same creator
    // and updater ids.
    string Updated_ById = GetUserId(Input.Updated_ById);
    string Created_ById = GetUserId(Input.Created_ById);
    // Path is looked up in the folder cache by folder id and stored as the packet's relative path.
    string RelativePath = GetFolderPathAbsolute(FoldersCache, Input.Id);

    if (Include_DocumentFolder.IsEnabled())
    {
      // Timestamps are shifted to the target time zone, and the raw input row is serialized into
      // Source alongside the mapped values.
      Frame<DocumentFolderPacket> DocumentFolder =
        new()
        {
          Original =
          {
            #region inherited from Packet
            Id = DocumentFolderPacketId,
            DisplayOrder = Input.DisplayOrder,
            ReferenceCode = Input.ReferenceCode,
            #endregion inherited from - Packet
            Folder =
              {
                RelativePath = RelativePath,
              },
            Created =
              {
                At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                By = PolymorphicIds.FromUser(Created_ById),
              },
            Updated =
              {
                At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                By = PolymorphicIds.FromUser(Updated_ById),
              },
          },
          Source =
            {
              Content = base.SerializeToString(Input),
            },
        };

      yield return DocumentFolder.Create();
    }

    if (Include_DocumentFileCustomFieldValue.IsEnabled())
    {
      (string CustomField_Key, string CustomField_Value)[] CustomFields =
      {
        ( Custom_Folder_FolderStatus,      GetFolderStatusId_BySubject(FolderCategories, Input.Custom_Folder_FolderStatus) ),
        ( Custom_Folder_Jurisdiction,      GetFolderJurisdictionId_BySubject(FolderCategories, Input.Custom_Folder_Jurisdiction) ),
        ( Custom_Folder_DateOpened,        CustomFieldValuePacket.StringValue(Input.Custom_Folder_DateOpened.WithTimeZone(TargetTimeZone.Value)) ),
        ( Custom_Folder_DateClosed,        CustomFieldValuePacket.StringValue(Input.Custom_Folder_DateClosed.WithTimeZone(TargetTimeZone.Value)) ),
        ( Custom_Folder_AssignedToUserId,  GetUserId(Input.Custom_Folder_AssignedToUserId) ),
        ( Custom_Folder_IsPrivate,         CustomFieldValuePacket.StringValue(Input.Custom_Folder_IsPrivate) ),
      };
      foreach ((string CustomField_Key, string CustomField_Value) in CustomFields)
      {
        string CustomFieldDefinitionId = GetCustomFieldDefinitionId(DocumentFolderPacketTable, CustomField_Key);
        // Id joins the definition id and the folder id, so each folder gets one id per field
        // definition.
        string CustomFieldValuePacketId = Frame.PrefixId(CustomFieldDefinitionId, DocumentFolderPacketId);
        Frame<CustomFieldValuePacket> CustomFieldValuePacket =
          new Frame<CustomFieldValuePacket>()
          {
            Original =
            {
              Id = CustomFieldValuePacketId,
              Value = CustomField_Value,
              Parent = PolymorphicIds.From(DocumentFolderPacketId, DocumentFolderPacketTable),
              CustomFieldDefinition =
              {
                Id = CustomFieldDefinitionId,
              },
              Created =
                {
                  At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                  By = PolymorphicIds.FromUser(Created_ById),
                },
              Updated =
                {
                  At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                  By = PolymorphicIds.FromUser(Updated_ById),
                },
            },
            Source =
              {
                Content = base.SerializeToString(Input),
              },
          };

        yield return CustomFieldValuePacket.CreateIfValid();
      }
    }

    if (Include_TagRelatedDocumentFolder.IsEnabled())
    {
      List<string> Types = Input.Type_Subjects.ToList();
      foreach (string Type in Types)
      {
        // TagId may be null; the packet is still built with it and passed through CreateIfValid.
        string? TagId = GetFolderTypeId_BySubject(FolderCategories, Type);
        // Folder id comes first here, the reverse of the custom field ids; equal subjects in the
        // list produce equal ids.
        string TagRelatedEntityPacketId = Frame.PrefixId(DocumentFolderPacketId, TagId);

        Frame<TagRelatedEntityPacket> TagRelatedEntityPacket =
          new()
          {
            Original =
            {
              Id = TagRelatedEntityPacketId,
              Tag =
              {
                Id = TagId,
              },
              RelatedTo = PolymorphicIds.From(DocumentFolderPacketId, DocumentFolderPacketTable),
            },
            Source =
              {
                Content = base.SerializeToString(Input),
              },
          };

        yield return TagRelatedEntityPacket.CreateIfValid();
      }
    }

    if (Include_DocumentFolderNote.IsEnabled())
    {

      // Note reuses the folder packet id as its own id and names the folder as parent; its
      // description comes from the folder's note text.
      Frame<NotePacket> NotePacket =
        new()
        {
          Original =
          {
            Id = DocumentFolderPacketId,
            Description = TextMember.FromText(Input.Note),
            Parent = PolymorphicIds.From(DocumentFolderPacketId, DocumentFolderPacketTable),
          },
          Source =
            {
              Content = base.SerializeToString(Input),
            },
        };

      yield return NotePacket.CreateIfValid();
    }
  }


  /// <summary>
  /// The folder cache itself is returned as the item stream; the token is not used here.
  /// </summary>
  protected override IAsyncEnumerable<DocumentFolder> GetItemsAsync(CancellationToken Token)
  {
    return FoldersCache;
  }
}
