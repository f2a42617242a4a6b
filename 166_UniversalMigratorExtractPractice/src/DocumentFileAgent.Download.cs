using UniversalMigrator.Agents;
#nullable enable

namespace UniversalMigrator.Extract.PracticePanther.Agents;

partial class DocumentFileAgent
{
   /// <summary>
   /// Downloads the item's file as <see cref="QueryExtractorTempFiles.DownTempFileAsync"/> does: in
   /// cache mode straight into the document cache, so that the path that the version and the cache
   /// record name is where the file stays; else into the temporary folder.
   /// </summary>
   private Task<TemporaryDownload> DownTempFileAsync(Func<Task<System.IO.TemporaryFile?>> Download)
      => QueryExtractorTempFiles.DownTempFileAsync(Download, Include_DocumentContent_CachePath.IsEnabled(Extraction_TransferMode.Cache) ? Include_DocumentContent_CachePath.JoinPath() : null);
}
