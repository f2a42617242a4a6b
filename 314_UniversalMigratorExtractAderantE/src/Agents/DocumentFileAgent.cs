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
            yield return new DocumentFilePacket()
            {
                Id = id,
                DisplayOrder = Input.Id,
                Date = Input.Created_At,
                FileName = Input.File_Path.SplitPath(StringSplitOptions.RemoveEmptyEntries).LastOrDefault().Coalesce(),
                FileType = Input.File_Type,
                DocumentId = GetDocumentId(Input.Document_Id),
                Source = this.SerializeToString(Input),
            };
        }

        if (Include_DocumentFileNote.IsEnabled())
        {
            // The note comes from the first cached version whose DocumentFile_Id matches this
            // file; when none matches, no note is emitted.
            if (await DocVersions.GetFirstAsync(x => x.DocumentFile_Id == Input.Id) is DocumentFileVersion v)
            {
                yield return new NotePacket()
                {
                    Id = AgentBase<Include_Any, NoAgentArgs>.GetIdAggregate(id, pk),
                    Description = v.Document_Version_Note,
                    Date = v.Created_At,

                    ReferenceId = id,
                    ReferenceTable = pk,

                    CreatedAt = v.Created_At,
                    CreatedBy = $"{v.Created_By}",
                    UpdatedAt = v.Updated_At,
                    UpdatedBy = $"{v.Updated_By}",
                };
            }
        }
    }
}
