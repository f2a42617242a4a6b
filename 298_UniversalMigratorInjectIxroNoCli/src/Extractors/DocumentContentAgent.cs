/*
 * Enumerates the items to migrate into one destination matter. It first yields a matter frame
 * whose original and result ids are both the destination matter id. It then yields each node from
 * a traversal of the configured source path. Folder and file inclusion follow the enumerator's
 * folder and file options, while notes and communication links are left unset. ConvertItemAsync
 * passes every item through unchanged.
 */
using CYNOVIA.Clio.Api.v4;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Extractors;

internal class DocumentContentAgent
   : Agent<object, DocumentContentAgentOptions>
{
   /// <summary>
   /// There is no conversion step: each input is yielded back as is, one output per input.
   /// </summary>
   protected override async IAsyncEnumerable<object> ConvertItemAsync(
      object Input,
      QueryExtractorInputContext InputContext
   )
   {
      yield return Input;
   }

   protected override async IAsyncEnumerable<object> GetItemsAsync(
      CancellationToken Token
   )
   {
      // The matter frame is yielded before any folder or file node, so consumers receive the
      // parent that the traversal's ParentId refers to before its children.
      Frame<MatterPacket> Matter =
         new Frame<MatterPacket>()
         {
            Original =
            {
               Id = Options
                  .EnumeratorOptions
                  .Destination_MatterId
               ,
            },
            Result =
            {
               Id = Options
                  .EnumeratorOptions
                  .Destination_MatterId,
            },
         }
         .Create()
         ;
      yield return Matter;

      // The destination matter id serves as both IdPrefix and ParentId, with ParentType set to
      // MatterPacket, so top-level nodes point at the matter frame above. Latest file versions
      // reuse FileOptions.Include, so they are included exactly when files are.
      TraverseFileSystem FileSystem =
         new()
         {
            SourcePath = Options
               .EnumeratorOptions
               .Source_Path
            ,
            SourcePath_Note = null,
            IdPrefix = Options
               .EnumeratorOptions
               .Destination_MatterId
            ,
            Status = PacketStatus.None,
            Include_DocumentFolder = new()
            {
               Include = Options
                  .EnumeratorOptions
                  .FolderOptions
                  .Include
               ,
            },
            Include_DocumentFile = new()
            {
               Include = Options
                  .EnumeratorOptions
                  .FileOptions
                  .Include
               ,
            },
            Include_DocumentFileVersion_Latest = new()
            {
               Include = Options
                  .EnumeratorOptions
                  .FileOptions
                  .Include
               ,
            },
            Include_DocumentFileNote = null,
            Include_DocumentFolderNote = null,
            Include_CommunicationRelatedDocumentFile = null,

            CommunicationId = null,
            ParentId = Options
               .EnumeratorOptions
               .Destination_MatterId,
            ParentType = MigrationDbContextTables.MatterPacket,
            DocumentCategoryId = Strings
               .Migration_Packet_DocumentCategoryIdSeparator
            ,

            RelativePath = [
            ],
            IfRootIsFolderAppendName = false,
            IfRootIsFolderAppendPath = [
            ],
         }
         ;
      // Expand returns a plain IEnumerable that is walked synchronously here. The token reaches
      // only Expand; this loop does not check it itself.
      IEnumerable<object> FileSystemItems =
         FileSystem.Expand(Token);
      foreach
      (
         object Node
         in FileSystemItems
      )
      {
         yield return Node;
      }
   }
}
