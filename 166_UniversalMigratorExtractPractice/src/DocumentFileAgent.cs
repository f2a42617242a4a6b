/*
 * Downloads each document file through the default API client into a temp file. It then emits up
 * to three packets: the file metadata, a single latest version, and a cache-path content packet.
 * It also emits any captured download error. Without a default client, nothing is emitted for any
 * file. The temp file is deleted at the end unless the cache-path branch already deleted it.
 */
using System.IO;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.PracticePanther.Agents;
#nullable enable

namespace UniversalMigrator.Extract.PracticePanther.Agents;

partial class DocumentFileAgent : Agent<DocumentFileJson, Include_Any>
{
   public required Include_DocumentFile Include_DocumentFile {protected get; init;}
   public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest {protected get; init;}
   public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath {protected get; init;}
   public required DocumentFileCache Cache {protected get; init;}
   public required AccountCache Accounts {protected get; init;}
   public required ContactCache Contacts {protected get; init;}

   protected override IAsyncEnumerable<object> ConvertItemAsync(DocumentFileJson Input, QueryExtractorInputContext InputContext)
   {
      var x = AsyncEnumerable.Empty<object>();

      // The pattern captures the client only when it is non-null; otherwise the empty sequence is
      // returned.
      if (ApiClients.DefaultClient is {} apiClient)
         x = ConvertItemAsync(Input, InputContext, apiClient);

      return x;
   }

   protected async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
   {
      var id = Input.Id!;
      // The download runs before any include check, so it happens even if every packet is
      // disabled.
      var filePath = await DownTempFileAsync(() => ApiClient.Document.DownloadAsync(Input.Id!));
      var samePath = default(bool);
      // A download failure is captured as an error packet instead of throwing, so the metadata
      // packets are still produced.
      var error = await filePath.IfException(nameof(ConvertItemAsync));

      if (Include_DocumentFile.IsEnabled())
      {
         var x = new Frame<DocumentFilePacket>();
         x.Original.Id = id;
         x.Original.Extension = Path.GetExtension(Input.Name!);
         x.Original.Name = Input.Name;
         x.Original.IsFolder = Input.Is_Folder;
         x.Original.CreatedOn = Input.Created_At;
         x.Original.ModifiedOn = Input.Updated_At;
         // A present Parent_Id becomes the location parent with a default second part; with no
         // Parent_Id the parent stays default.
         x.Original.LocationParent = Input.Parent_Id is {} y ? new(y, default) : default;
         x.Source.Content = Serialize(Input);

         yield return x.WithMeta(Input).Create();
      }

      if (Include_DocumentFileVersion_Latest.IsEnabled())
      {
         var x = new Frame<DocumentFileVersionPacket>();
         x.Original.Id = id;
         x.Original.DocumentFile.Id = id;
         // Each file yields exactly one version, numbered 1 and marked active.
         x.Original.VersionNumber = 1;
         x.Original.IsActiveVersion = true;
         x.Original.IsEncrypted = Input.Is_Encrypted ?? default;
         x.Original.Description = Input.Description;
         x.Original.CreatedOn = Input.Created_At;
         x.Original.ModifiedOn = Input.Updated_At;
         x.Original.Name = Path.GetFileNameWithoutExtension(Input.Name!);
         x.Original.OriginalFileName = Input.Name;
         // The reported File_Size wins; the downloaded file is measured only when it is null.
         x.Original.Length = Input.File_Size ?? await filePath.FileLength();
         x.OriginalFilePath = filePath.Path;
         x.Source.Content = Serialize(Input);

         yield return x.WithMeta(Input).Create();
      }

      // This packet is produced only in the Cache transfer mode.
      if (Include_DocumentContent_CachePath.IsEnabled(Extraction_TransferMode.Cache))
      {
         var x = new Frame<DocumentContentCachePathPacket>();
         x.Original.Id = id;
         x.Original.DocumentFileVersion.Id = id;
         x.Original.Data = filePath.Path;

         if (x.CreateIfValid() is {} y)
         {
            // The target directory is created only when AdjustForceOverwriteAsync returns true for
            // this packet.
            if (await AdjustForceOverwriteAsync(InputContext, x))
               await x.Original.Data.EnsureDirectoryExists();

            // The ownership flag is cleared before yielding, so it is already false when the
            // consumer sees the packet.
            InputContext.IsInputOwner = false;
            yield return y;

            // This runs only after the consumer resumes past the yield. samePath then stops the
            // second delete at the end.
            await DeleteTempFileAsync(x.Original.Data);
            samePath = true;
         }
      }

      // Cleared again so the flag is false even when the cache-path packet was skipped.
      InputContext.IsInputOwner = false;

      // The error is emitted only when one occurred and AdjustForceOverwriteAsync returns false
      // for it.
      if (error != default && !(await AdjustForceOverwriteAsync(InputContext, error)))
         yield return error;

      // Skipped when the cache-path branch already deleted the same path.
      if (!samePath)
         await DeleteTempFileAsync(filePath);
   }

   protected override IAsyncEnumerable<DocumentFileJson> GetItemsAsync(CancellationToken Token)
      => Cache;

}
