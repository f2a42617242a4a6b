/*
 * Turns cached document file version records into document frames. Include flags decide three
 * things: how many versions of each file come out, whether the parent is the matter or the
 * document folder, and whether older versions are marked as non-final. Version lists come from the
 * Versions cache and folder ancestry from Folders, both keyed by ids on each record.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Contracts;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Extract.PerfectLaw.Query;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

internal class DocumentFileAgent : Agent<DocumentFileVersion, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
    public required Include_DocumentFolderNote Include_DocumentFolderNote { protected get; init; }

    public required DocumentFileCache Cache { protected get; init; }
    public required DocumentFileVersionByDocumentCache Versions { protected get; init; }
    public required DocumentFolderCache Folders { protected get; init; }
    public required DocumentLinkCache_ByDocumentId Links { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileVersion Input, QueryExtractorInputContext InputContext)
    {
        // The matter id comes from the input's folder. A null result leaves the parent unset
        // unless the folder flag sets it below.
        string? MatterId = DocumentFileVersion.GetMatterId(Input.DocumentFolder);

        // Document uploads act as a global switch: when it is off, no version of any file is
        // emitted.
        if (!global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_Any.DocumentUploads))
            yield break;

        IEnumerable<DocumentFileVersion> Steps;

        // Output narrows to the single newest version only when the latest-version flag is on and
        // the all-versions flag is off. Every other combination, including both off, emits all
        // versions of the file.
        if (FlagOptions.IsEnabled(Include_DocumentFileVersion_Latest, false) && !FlagOptions.IsEnabled(Include_DocumentFileVersion, false))
        {
            Steps = [DocumentFileVersion.GetNewestVersion(Versions.ByIds[Input.DocumentFile])];
        }
        else
        {
            // Ordering by VersionNumber makes Last() below pick the highest-numbered version; for
            // example, versions 3, 1, 2 become 1, 2, 3.
            Steps = Versions.ByIds[Input.DocumentFile].OrderByRequired(x => x.VersionNumber);
        }

        foreach (DocumentFileVersion Step in Steps)
        {
            DocumentFrame Document = new();

            if (MatterId != null)
                Document.Original.Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket);

            // Putting the version id in the aggregate keeps each version of the same file
            // distinct.
            Document.Original.Id = Frame.AggregateId(Input.DocumentFolder, Input.DocumentFile, Step.Id);
            Document.Original.Name = Step.DisplayName;
            Document.Original.Date.Original.Date = Step.OriginalDate;

            // This runs after the matter parent is set, so with this flag on the document folder
            // replaces the matter as parent.
            if (FlagOptions.IsEnabled(Include_DocumentFolder, false))
            {
                Document.Original.Parent = PolymorphicIds.From(Step.DocumentFolder.ToString(), MigrationDbContextTables.DocumentFolderPacket);
            }

            if (Step.FolderId != null)
            {
                Document.Original.Folder.SourceIds = [Step.FolderId];
                // Ids of the cache entries found for FolderId are stored as strings.
                Document.Original.Folder.ParentFolderIds = Folders.ByIds[Step.FolderId].Select(x => $"{x.Id}").ToArray();
            }

            if (Step.FileType != null)
            {
                Document.Original.Document.Extension = Step.FileType;
            }

            // With both version flags on, all versions are emitted, but each one except the last
            // in VersionNumber order becomes DocumentPublishable with SkipInclude outputs. For
            // versions 1, 2, 3, only version 3 keeps the defaults.
            if (FlagOptions.IsEnabled(Include_DocumentFileVersion_Latest, false) && FlagOptions.IsEnabled(Include_DocumentFileVersion, false))
            {
                if (!Steps.Last().Equals(Step))
                {
                    Document.Original.Type = StagingPacketTypeValues.DocumentPublishable;
                    Document.Original.Outputs = OutputDescriptionValues.SkipInclude;
                }
            }

            yield return Document.Create();
        }
    }

    protected override IAsyncEnumerable<DocumentFileVersion> GetItemsAsync(CancellationToken Token) => Cache;
}
