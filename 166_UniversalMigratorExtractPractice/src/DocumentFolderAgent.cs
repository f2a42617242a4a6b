using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.PracticePanther.Agents;
#nullable enable

namespace UniversalMigrator.Extract.PracticePanther.Agents;

/// <summary>
/// Each folder entry of the document list becomes a folder of documents under its own id, which the
/// documents in it name as their parent (see <see cref="DocumentFileAgent"/>); its path is the names
/// of the folders above it and its own.
/// </summary>
class DocumentFolderAgent : Agent<DocumentFileJson, Include_Any>
{
   public required Include_DocumentFolder Include_DocumentFolder {protected get; init;}
   public required DocumentFolderCache Cache {protected get; init;}

   protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileJson Input, QueryExtractorInputContext InputContext)
   {
      if (Include_DocumentFolder.IsEnabled())
      {
         var x = new Frame<DocumentFolderPacket>();
         x.Original.Id = Input.Id ?? Id.None;
         x.Original.Folder.RelativePath = FolderNames.JoinFolderName(GetPath(Input));
         x.Source.Content = Serialize(Input);

         yield return x.WithMeta(Input).Create();
      }
   }

   /// <summary>
   /// The names from the top folder down to this one; a parent that is no folder of the list, or
   /// one met before, ends the path.
   /// </summary>
   private List<string> GetPath(DocumentFileJson Input)
   {
      var names = new List<string>();
      var seen = new HashSet<string?>();
      for (var x = Input; x is not null && seen.Add(x.Id); x = x.Parent_Id is {} y && Cache.TryGetValue(y, out var z) ? z : null)
         names.Insert(0, x.Name ?? x.Id);
      return names;
   }

   protected override IAsyncEnumerable<DocumentFileJson> GetItemsAsync(CancellationToken Token)
      => Cache;

}
