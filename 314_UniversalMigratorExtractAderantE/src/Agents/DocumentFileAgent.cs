using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

/// <summary>
/// Each document file yields up to two records: a file record and a note taken from its first
/// version, each emitted only when its include switch is enabled.
/// </summary>
internal class DocumentFileAgent : Agent<DocumentFile, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
    public required DocumentFileVersionCache_ByDocumentId DocVersions { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext)
    {
        var id = GetDocumentFileId(Input.Id);
        var pk = MigrationDbContextTables.DocumentFilePacket;

        if (Include_DocumentFile.IsEnabled())
        {
            // The packet's file name, type and document id stand in the file member and the
            // reference code, and its source in the frame, as for the document file versions.
            yield return new Frame<DocumentFilePacket>()
            {
                Original =
                {
                    Id = id,
                    DisplayOrder = Input.Id,
                    Date = Input.Created_At,
                    File =
                    {
                        Name = Input.File_Path.SplitPath(StringSplitOptions.RemoveEmptyEntries).LastOrDefault().Coalesce(),
                        Extension = Input.File_Type,
                    },
                    ReferenceCode = GetDocumentId(Input.Document_Id),
                },
                Source = { Content = this.SerializeToString(Input) },
            }.Create();
        }

        if (Include_DocumentFileNote.IsEnabled())
        {
            // The note comes from the first cached version of this file (the versions grouped by
            // their document id); when none matches, no note is emitted.
            if (DocVersions.ByIds[Input.Id].FirstOrDefault() is DocumentFileVersion v)
            {
                yield return new NotePacket()
                {
                    Id = Frame.AggregateId(id, pk),
                    Description = TextMember.FromText(v.Document_Version_Note),
                    Date = v.Created_At,

                    Parent = PolymorphicIds.From(id, pk),

                    Created = { At = v.Created_At, By = PolymorphicIds.FromUser($"{v.Created_By}") },
                    Updated = { At = v.Updated_At, By = PolymorphicIds.FromUser($"{v.Updated_By}") },
                }.CreateIfValid();
            }
        }
    }
}
