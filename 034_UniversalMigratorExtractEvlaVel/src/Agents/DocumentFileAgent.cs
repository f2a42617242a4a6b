/*
 * Converts each legacy document file row into up to two frames, a document file packet and a
 * packet for its latest version, and each is produced only when its own include switch is enabled.
 * Both packets use the same id string, so the version's DocumentFile link points at the file
 * packet built from the same row.
 */
namespace UniversalMigrator.Extract.EvlaVel.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;

internal class DocumentFileAgent : Agent<DocumentFile, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext)
    {
        // Interpolation turns Input.Id into a string, and that one string becomes the file id, the
        // version id and the version's link back to the file.
        string id = $"{Input.Id}";

        if (Include_DocumentFile.IsEnabled())
        {
            string name = Input.FileName;

            string extension = Input.FileNameExt;

            yield return new Frame<DocumentFilePacket>()
            {
                Original =
                {
                    Id = id,
                    File =
                    {
                        Name = name,
                        Extension = extension,
                    },
                    Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
                    DocumentCategory = { Id = Input.DocumentCategoryId },
                    Created =
                    {
                        At = Input.Created_At,
                        By = PolymorphicIds.FromUser(Input.Created_By),
                    },
                },
            }.Create();
        }

        if (Include_DocumentFileVersion_Latest.IsEnabled())
        {
            // The version takes the file's creation time as its Created.At and the file's creator
            // as Updated.By, and no Created.By is set on it.
            yield return new Frame<DocumentFileVersionPacket>()
            {
                Original =
                {
                    Id = id,
                    Content = { FromPath = Input.ContentPath },
                    DocumentFile = { Id = id },
                    Created = { At = Input.Created_At },
                    Updated = { By = PolymorphicIds.FromUser(Input.Created_By) },
                },
            }.Create();
        }
    }
}
