/*
 * Emits a folder frame for each document folder in a cached folder pack, but only when the
 * document-folder include flag is on. Folders are found by the pack's code. Each one gets a
 * relative path built from the names along its path in Folders and is attached to the matter found
 * from the pack's client and matter codes.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Contracts;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Extract.PerfectLaw.Query;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

internal class DocumentFolderAgent : Agent<DocumentFolderPack, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

    public required DocumentFolderPackCache Cache { protected get; init; }
    public required DocumentFolderCache Folders { protected get; init; }
    public required DocumentFolderCache_ByDocumentFolderPackCode FoldersByCode { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFolderPack Input, QueryExtractorInputContext InputContext)
    {
        if (FlagOptions.IsEnabled(Include_DocumentFolder, false))
        {
            string? MatterId = GetMatterId(Input.ClientCode, Input.MatterCode);

            foreach (DocumentFolder x in FoldersByCode.ByIds[Input.DocumentFolderPackCode])
            {
                // The names of the folders along the path are joined into one relative path
                // string.
                string FolderName = FolderNames.JoinFolderName(GetFolderPath(Folders, x.Id)
                    .Select(x => x.Name));

                DocumentFolderFrame Folder = new();
                // The id combines the pack, written as "Subject(Id)", with the folder id; for
                // example, subject Pleadings, pack 7 and folder 12 give the parts "Pleadings(7)"
                // and "12".
                Folder.Original.Id = Frame.AggregateId($"{Input.Subject}({Input.Id})", $"{x.Id}");
                Folder.Original.Folder.RelativePath = FolderName;
                Folder.Original.Parent = PolymorphicIds.From(MatterId!, MigrationDbContextTables.MatterPacket);
                yield return Folder.Create();
            }
        }
    }

    protected override IAsyncEnumerable<DocumentFolderPack> GetItemsAsync(CancellationToken Token) => Cache;
}
