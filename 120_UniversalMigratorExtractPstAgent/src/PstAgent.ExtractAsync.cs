/*
 * Streams the objects extracted from one PST mail store, starting at its root folder. ExtractAsync
 * opens the file, seeds a context for the root and passes on every result of ExtractItemsAsync.
 * Each per-item method yields one frame, taking its id from GetId and adding metadata through
 * WithMeta.
 */
using System.Collections.Immutable;
using Independentsoft.Pst;
using Strings;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Pst.Essentials;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pst.Agents;

internal partial class PstAgent : Agent<object, Include_Any>
{
	#region implements IExtractAgent

   public override async IAsyncEnumerable<object> ExtractAsync(CancellationToken Token)
   {
      // When no path can be joined, nothing is yielded and no file is opened.
      if (Include_SourceFile_FullPath.TryJoinPath() is { } file)
      {
         // The file stays open until enumeration finishes, because results are produced lazily
         // while it is read.
         using var pstFile = new PstFile(file);
         var root = pstFile.Root;
         await foreach (var result in ExtractItemsAsync(new() { Value = root, ObjectPath = [root], FolderPath = [StringTable.Text69()], Parent_Id = StringTable.Text26(), Parent_Type = StringTable.Text26() }, Token).DefaultAwait())
         {
            yield return result;
         }
      }
   }

   #endregion

   #region Entry

   private static async IAsyncEnumerable<Frame> ExtractFolderAsync(PstAgentContext Context, Folder Input, ImmutableArray<string> FullFolderPath)
   {
      // The relative path is the full folder path joined into one name.
      yield return new Frame<DocumentFolderPacket> { Id = GetId(Context, Input), Folder = { RelativePath = FolderNames.JoinFolderName(FullFolderPath) } }.WithMeta(Context, Input).Create();
   }

   private static async IAsyncEnumerable<object> ExtractNoteAsync(PstAgentContext Context, Note Input)
   {
      var id = GetId(Context, Input);
      // Unlike tasks, notes record their parent from the context's id and type.
      yield return new Frame<NotePacket>
      {
         Id = id,
         Subject = GetSubject(Input),
         Description = TextMember.FromHtmlText(Input.BodyHtmlText, Input.Body),

         Parent = PolymorphicIds.From(Context.Parent_Id, Context.Parent_Type),
      }.WithMeta(Context, Input).Create();
   }

   private static async IAsyncEnumerable<object> ExtractTaskAsync(PstAgentContext Context, Independentsoft.Pst.Task Input)
   {
      var id = GetId(Context, Input);
      yield return new Frame<TaskEntryPacket>
      {
         Id = id,
         Subject = GetSubject(Input),
         Description = TextMember.FromHtmlText(Input.BodyHtmlText, Input.Body),
      }.WithMeta(Context, Input).Create();
   }

   #endregion
}
