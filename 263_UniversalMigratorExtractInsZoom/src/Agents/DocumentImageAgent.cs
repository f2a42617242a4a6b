/*
 * Turns each DocumentImage row into up to two packets: a document file attached to the row's
 * contact, and a latest-version record whose content is read from a file under a configured root
 * path. Each packet is controlled by its own include setting, so either one can be emitted alone.
 * Both packets use the same id, which lets the version reference its file. Both also carry the
 * serialized input row as their source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class DocumentImageAgent : Agent<DocumentImage, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

    public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentImage Input, QueryExtractorInputContext InputContext)
    {
        // This one id is the file packet's id and also the version packet's id and DocumentFile
        // link, so the two packets join up.
        string documentImageId = GetDocumentImageId(Input.Id);

        if (Include_DocumentFile.IsEnabled())
        {
            string contactId = GetContactId(Input.Contact_Id);
            string contactTableName = MigrationDbContextTables.ContactPacket;
            // Path.GetExtension keeps the leading dot, so "scan.pdf" gives ".pdf", and a name
            // without an extension gives an empty string.
            string extension = Path.GetExtension(Input.FilePath);
            // The folder segments are joined with "/" behind a leading "/", so ["Cases","2"]
            // becomes "/Cases/2", and an empty or default array becomes "/".
            var documentFile = new Frame<DocumentFilePacket>()
            {
                Original =
                {
                    Id = documentImageId,
                    Folder =
                    {
                        RelativePath = $"/{(Input.FolderPath.IsDefaultOrEmpty ? "" : string.Join("/", Input.FolderPath))}",
                    },
                    File =
                    {
                        Name = Input.FileName,
                        Extension = extension,
                    },
                    Parent = PolymorphicIds.From(contactId, contactTableName)
                },
                Source =
                {
                    Content = SerializeToString(Input),
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
            yield return documentFile;
        }

        // This block is checked separately from the file block, so the version can be emitted
        // while file output is disabled and still point at documentImageId.
        if (Include_DocumentFileVersion_Latest.IsEnabled())
        {
            // The stored FilePath is joined under the configured content root to find where the
            // file bytes are read from.
            string path = Include_DocumentContent_RootPath.JoinPath([
                Input.FilePath,
                ]);
            var documentFileVersion = new Frame<DocumentFileVersionPacket>()
            {
                Original =
                {
                    Id = documentImageId,
                    Content =
                    {
                        FromPath = path,
                    },
                    DocumentFile =
                    {
                        Id = documentImageId,
                    }
                },
                Source =
                {
                    Content = SerializeToString(Input),
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
            yield return documentFileVersion;
        }
    }
}
