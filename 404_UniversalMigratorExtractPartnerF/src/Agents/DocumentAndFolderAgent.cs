/*
 * Converts each legacy case item into document packets: a file, a preferred version with an
 * optional note, and, for folder-type items, a folder. Before yielding, it looks up the item's
 * last version in the step cache and uses it, with the archived matter and agenda caches, to build
 * the stamp, unique id and folder metadata paths that the file and folder packets share. Cover
 * letters also scan the case item cache for related items, and each include setting gates its own
 * packet type.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.PartnerForWindows;
using UniversalMigrator.Extract.PartnerForWindows.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal class DocumentAndFolderAgent : Agent<CaseItem, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }
    public required Include_DocumentFolder Include_DocumentFolder { get; init; }
    public required CaseStepCache Versions { init; get; }
    public required CaseItemCache CaseItems { init; get; }
    public required AgendaCache Agendas { init; get; }
    public required MatterArchivedCache ArchivedMatters { init; get; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(CaseItem Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetDocumentFileId(Input.Id);
        var IdFolder = GetDocumentFolderId(Input.Id);
        var MatterId = GetMatterId(Input.MatterId);
        // The version id is keyed by item and last version joined with a colon, so item 12 with
        // last version 7 gives the key "12:7".
        var IdVersion = GetDocumentFileVersionId($"{Input.Id}:{Input.LastVersion}");
        string? UniqueId = null;
        string? IdMetadataEufFolder = null;
        string? IdMetadataEufFolderAnalysis = null;
        string? IdMetadataEufFolderArchived = null;
        string? IdMetadataEufFolderIndices = null;
        string? IdMetadataEufFolderPublished = null;
        string? IdMetadataEufFolderSupportingFacts = null;
        string? IdMetadataNextCloudPath = null;
        string? IdMetadataSharepointLink = null;
        string? IdMetadataSharepointPath = null;

        var CaseItemIdentifierWithExtension = Input.Identifier;
        // Code keeps the extension and ReferenceCode drops it: identifier "brief.docx" gives
        // "brief", and filename "brief.docx" gives extension "docx" once the dot is trimmed; a
        // filename with no extension gives an empty extension.
        var CaseItemIdentifierWithoutExtension = Path.ChangeExtension(CaseItemIdentifierWithExtension, null);
        var CaseItemFilename = Input.Filename;
        var CaseItemFileExtension = Path.GetExtension(CaseItemFilename).TrimStart('.');
        // Stamp defaults to the item's own Modified date and is replaced only when the last
        // version is found in the step cache.
        var Stamp = Input.Modified;

        // Without the last version, UniqueId and every metadata path stay null, apart from the
        // indices path that the cover-letter branch below may still set.
        if (Versions.TryFetch(Input.LastVersion) is CaseStep Version)
        {
            Stamp = Version.CurrentDate.Check(Version.Modified, Version.Created);

            UniqueId = Version.GetWndId();
            IdMetadataNextCloudPath = $"B{Id}_{CaseItemFilename}";

            if (ArchivedMatters.TryFetch(Input.MatterId) is MatterArchived ArchivedMatter)
            {
                // For ControlPrefix "AB", ControlNumber 123 and CaseSubCode "01", the case code is
                // "AB123 01", and the archived path becomes "/", then the archived matter's folder
                // id, then "_AB123 01".
                var CaseCode = $"{ArchivedMatter.ControlPrefix}{ArchivedMatter.ControlNumber} {ArchivedMatter.CaseSubCode}";
                
                IdMetadataEufFolderArchived = $"/{GetDocumentFolderId(ArchivedMatter.Id)}_{CaseCode}";
            }

            if (Agendas.TryFetch(Version.AgendaId ?? 0) is Agenda CaseAgenda)
            {
                // A version without an agenda id looks up agenda 0. The type checks below are
                // separate, but a version has one TypeId, so at most one subfolder path is set;
                // for an agenda named "Board" and TypeId 49 the indices path is
                // "/1_Board/Board/Indices".
                IdMetadataEufFolder = $"/1_{CaseAgenda.Name}";

                if (Version.TypeId is 48)
                {
                    IdMetadataEufFolderAnalysis = $"{IdMetadataEufFolder}/{CaseAgenda.Name}";
                }
                if (Version.TypeId is 49)
                {
                    IdMetadataEufFolderIndices = $"{IdMetadataEufFolder}/{CaseAgenda.Name}/Indices";
                }
                if (Version.TypeId is 50)
                {
                    IdMetadataEufFolderSupportingFacts = $"{IdMetadataEufFolder}/{CaseAgenda.Name}/Supporting Facts";
                }
                if (Version.TypeId is 52)
                {
                    IdMetadataEufFolderPublished = $"{IdMetadataEufFolder}/{CaseAgenda.Name}/Documents Published";
                }
            }

            // The SharePoint link comes from the step found by parent under the last version id,
            // and it is set only when that step's name yields one.
            if (Versions.TryFetchByParent(Input.LastVersion) is CaseStep FirstVersion && FirstVersion.Name.HasSharepoint(out var SPLink))
            {
                IdMetadataSharepointLink = SPLink;
            }
        }

        // Cover letters gather the items whose parent file is this item, plus items in the same
        // parent folder that have no parent file, ordered by subject. When this item is among
        // them, its indices path becomes its own folder id, replacing any path derived from the
        // agenda.
        if (Input.CaseItemType is CaseItem_CoverLetter)
        {
            var Items = await CaseItems
                .Where(i => i.ParentFileId == Input.Id || (i.ParentFolderId == Input.ParentFolderId && i.ParentFileId is null))                 
                .OrderBy(i => i.Subject)
                .ToListAsync();

            // The 1-based counter reads Items[i - 1], so every gathered item is checked; an empty
            // list leaves the indices path unchanged.
            for (var i = 1; i <= Items.Count; i++)
            {
                if (Items[i - 1].Id == Input.Id)
                {
                    IdMetadataEufFolderIndices = $"{GetDocumentFolderId(Items[i - 1].Id)}";
                }
            }
        }

        if (Include_DocumentFile.IsEnabled())
        {
            // The event and sent dates both use the item's Created date. The parent NextCloud
            // folder key is the matter id followed directly by the extension, and the batch stamp
            // is the stamp in the target time zone minus the target time zone value.
            yield return new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Id = Id,
                    UniqueId = UniqueId,
                    Name = CaseItemFilename,
                    Code = CaseItemIdentifierWithExtension,
                    ReferenceCode = CaseItemIdentifierWithoutExtension,
                    MetadataDateEvent = Input.Created.WithTimeZone(await TargetTimeZone),
                    MetadataDateModify = Input.Modified.WithTimeZone(await TargetTimeZone),
                    MetadataDateSent = Input.Created.WithTimeZone(await TargetTimeZone),
                    MetadataEufFolder = IdMetadataEufFolder,
                    MetadataEufFolderAnalysis = IdMetadataEufFolderAnalysis,
                    MetadataEufFolderArchived = IdMetadataEufFolderArchived,
                    MetadataEufFolderIndices = IdMetadataEufFolderIndices,
                    MetadataEufFolderPublished = IdMetadataEufFolderPublished,
                    MetadataEufFolderSupportingFacts = IdMetadataEufFolderSupportingFacts,
                    MetadataNextCloudPath = IdMetadataNextCloudPath,
                    MetadataParentNextCloudId = GetDocumentFolderId($"{MatterId}{CaseItemFileExtension}"),
                    MetadataSharepointLink = IdMetadataSharepointLink,
                    MetadataSharepointPath = IdMetadataSharepointPath,
                    Extension = { CaseItemFileExtension },
                    File = { Batch = { StampRelative = Stamp.WithTimeZone(await TargetTimeZone) - await TargetTimeZone } }
                }
            }.Create();
        }

        // Versions are skipped for video links and Google spreadsheets, and also when the last
        // version is not in the step cache.
        if (Include_DocumentFileVersion.IsEnabled() && Input.CaseItemType is not (CaseItem_VideoLink or CaseItem_Spreadsheet_Google) && Versions.TryFetch(Input.LastVersion) is CaseStep PreferredVersion)
        {
            // With files excluded, a file frame holding only the id is still yielded, so the
            // version's ParentId has a file to refer to.
            if (Include_DocumentFile.IsEnabled() is false)
            {
                yield return new Frame<DocumentFilePacket>
                {
                    Original =
                    {
                        Id = Id
                    }
                }.Create();
            }

            // The version's stamp is recomputed from the preferred version's own dates rather than
            // taken from the earlier branch.
            Stamp = PreferredVersion.CurrentDate.Check(PreferredVersion.Modified, PreferredVersion.Created);            
 
            yield return new Frame<DocumentFileVersionPacket>
            {
                Original =
                {
                    Id = IdVersion,
                    ParentId = Id,
                    IsPreferred = true,
                    Identifier = PreferredVersion.Name,
                    Extension = { $"{CaseItemFileExtension}" },
                    File = { Batch = { StampRelative = Stamp.WithTimeZone(await TargetTimeZone) - await TargetTimeZone } }
                }
            }.Create();

            // A note is yielded only for non-blank comments; it is dated by the version's Modified
            // date and attached to the version id.
            if (PreferredVersion.Comments.IsNotBlank())
            {
                yield return new Frame<DocumentFileVersionNotePacket>
                {
                    Original =    
                    {
                        Content = PreferredVersion.Comments,
                        Date = PreferredVersion.Modified.WithTimeZone(await TargetTimeZone),
                        ParentId = IdVersion
                    }
                }.Create();
            }
        }

        // The or pattern binds tighter than &&, so this branch needs folders to be included and
        // the item to be either a folder or a lever arch file. Such an item yields a folder under
        // the folder id derived from its own id, alongside any file packet.
        if (Include_DocumentFolder.IsEnabled() && Input.CaseItemType is CaseItem_Folder or CaseItem_Lever_Arch_File)
        {
            yield return new Frame<DocumentFolderPacket>
            {
                Original =
                {
                    Id = IdFolder,
                    UniqueId = UniqueId,
                    Name = CaseItemFilename,
                    Code = Input.Identifier,
                    ReferenceCode = Input.Identifier,
                    Description = CaseItemFilename,
                    MetadataDateEvent = Input.Created.WithTimeZone(await TargetTimeZone),
                    MetadataDateModify = Input.Modified.WithTimeZone(await TargetTimeZone),
                    MetadataDateSent = Input.Created.WithTimeZone(await TargetTimeZone),
                    MetadataEufFolder = IdMetadataEufFolder,
                    MetadataEufFolderArchived = IdMetadataEufFolderArchived,
                    MetadataEufFolderAnalysis = IdMetadataEufFolderAnalysis,
                    MetadataEufFolderIndices = IdMetadataEufFolderIndices,
                    MetadataEufFolderPublished = IdMetadataEufFolderPublished,
                    MetadataEufFolderSupportingFacts = IdMetadataEufFolderSupportingFacts,
                    MetadataNextCloudPath = IdMetadataNextCloudPath,
                    MetadataParentNextCloudId = GetDocumentFolderId($"{MatterId}{CaseItemFileExtension}"),
                    MetadataSharepointLink = IdMetadataSharepointLink,
                    MetadataSharepointPath = IdMetadataSharepointPath
                }
            }.Create();
        }
    }

    /// <summary>
    /// The case item cache is both the stream of items to convert and the set queried for
    /// cover-letter siblings.
    /// </summary>
    protected override IAsyncEnumerable<global::UniversalMigrator.Extract.PartnerForWindows.Legacy.CaseItem> GetItemsAsync(CancellationToken Token)
    {
        return CaseItems;
    }
}
