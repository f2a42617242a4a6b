/*
 * Converts each Document row into up to two frames, each gated by its own include flag and yielded
 * in this order. The first is a DocumentFilePacket describing the file's name, folder, category
 * and owner. The second is a DocumentFileVersionPacket pointing at the file content under a
 * configured root path. Both frames share the id from GetDocumentId, and the version's
 * DocumentFile reference is set to that same id, which ties the version to its file.
 */
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

[UsedImplicitly]
internal class DocumentAgent : Agent<Document, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }
    public required DocumentCategoryCache Categories { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Document Input, QueryExtractorInputContext InputContext)
    {
        var id = GetDocumentId(Input.Id);
        if (FlagOptions.IsEnabled(Include_DocumentFile, false))
        {
            // The parent defaults to the contact, but a non-empty matter id replaces it. For
            // example, a document with both a contact and a matter gets the matter as its parent,
            // typed as MatterPacket.
            var typeContact = GetContactId(Input.Contact_Id);
            var matterId = GetMatterId(Input.Matter_Id);
            var type = MigrationDbContextTables.ContactPacket;
            if (matterId.IsNotNullOrEmpty())
            {
                typeContact = matterId;
                type = MigrationDbContextTables.MatterPacket;
            }

            var documentCategoryId = GetDocumentCategoryId(Input.Folder_Id);
            var frame = new Frame<DocumentFilePacket>();
            var documentContentPacket = frame.Original;
            documentContentPacket.Id = id;
            // The folder path is the subject of the category found by Folder_Id. It falls back to
            // DefaultSubjectName when ById is null, has no entry, or the Subject is null.
            documentContentPacket.Folder.RelativePath = FolderNames.JoinFolderName(Categories.ById?.TryGetValue(Input.Folder_Id, null)?.Subject ?? Include_DocumentFile.DefaultSubjectName);
            documentContentPacket.File.Name = Input.FileName;
            // The extension is taken from FilePath, not FileName, and includes the leading dot:
            // "x/y.pdf" gives ".pdf".
            documentContentPacket.File.Extension = Path.GetExtension(Input.FilePath);
            documentContentPacket.Parent = PolymorphicIds.From(typeContact, type);
            ((FrameIdReferenceBase)documentContentPacket.DocumentCategory).Id = documentCategoryId;
            frame.Source.Content = SerializeToString(Input);
            yield return frame.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_DocumentFileVersion_Latest, false))
        {
            // The content location is the configured root path joined with the row's FilePath.
            var customPath = Include_DocumentContent_RootPath.JoinPath(new[] { Input.FilePath });
            var frame2 = new Frame<DocumentFileVersionPacket>();
            var obj2 = frame2.Original;
            obj2.Id = id;
            obj2.Content.FromPath = customPath;
            ((FrameIdReferenceBase)obj2.DocumentFile).Id = id;
            frame2.Source.Content = SerializeToString(Input);
            // Unlike the file frame, this frame is built with Create and gets no WithMeta call.
            yield return frame2.Create();
        }
    }
}
