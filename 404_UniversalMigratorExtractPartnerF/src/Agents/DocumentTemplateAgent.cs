/*
 * Turns each legacy document template into up to two document files: one for the template's
 * signature content and one for its comments file when present. Each file sits under a folder
 * keyed by its entry type and can carry a preferred version and a note, all dated from the
 * template's start date in the target time zone. Each packet type is gated by its own include
 * setting.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.PartnerForWindows;
using UniversalMigrator.Extract.PartnerForWindows.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal class DocumentTemplateAgent : Agent<DocumentTemplate, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(global::UniversalMigrator.Extract.PartnerForWindows.Legacy.DocumentTemplate Input, QueryExtractorInputContext InputContext)
    {
        // The comments entry is named from the signature plus " Comments" and the comments file's
        // extension, so signature "Letter.docx" with comments "c.txt" gives "Letter.docx
        // Comments.txt"; with no comments its filename is null.
        var Lookup = new List<(string Type, string? Filename, string Path)>(3)
        {
            (DocumentTemplate_ContentType, Input.Signature, $"{TemplatesAbsoluteNativeFolderPath}{Input.Signature}"),
            (DocumentTemplate_Comments, Input.Comments is null ? null : $"{Input.Signature} Comments{Path.GetExtension(Input.Comments)}", $"{TemplatesAbsoluteNativeFolderPath}{Input.Comments}")
        };

        // Entries with a blank filename are skipped, so a template without comments yields only
        // its content entry, and a blank signature yields no content entry.
        foreach (var (Type, Filename, _) in Lookup.Where(Item => Item.Filename.IsNotBlank()))
        {
            // The content entry derives its file and version ids from the SId; the comments entry
            // adds its type, as composite ids do in DocumentAndFolderAgent, so its ids stay distinct.
            var Id = Type == DocumentTemplate_Comments ? GetDocumentFileId($"{Input.SId}:{Type}") : GetDocumentFileId(Input.SId);
            // The parent folder key is the entry type alone, so all templates of one type share a
            // folder.
            var IdParentFolder = GetDocumentFolderId($"{Type}"); 
            var IdVersion = Type == DocumentTemplate_Comments ? GetDocumentFileVersionId($"{Input.SId}:{Type}") : GetDocumentFileVersionId(Input.SId);
        
            if (Include_DocumentFile.IsEnabled())
            {
                // Path.GetExtension keeps the leading dot here, as in ".docx", whereas
                // DocumentAndFolderAgent trims it.
                yield return new Frame<DocumentFilePacket>
                {
                    Original =
                    {
                        Id = Id,
                        ParentIdFolder = IdParentFolder,
                        Name = Filename,
                        Extension = { Path.GetExtension(Filename) },
                        MetadataDateEvent = Input.DateStart.WithTimeZone(await TargetTimeZone),
                        MetadataDateModify = Input.DateStart.WithTimeZone(await TargetTimeZone),
                        MetadataDateSent = Input.DateStart.WithTimeZone(await TargetTimeZone)
                    }
                }.Create();
            }

            // As in DocumentAndFolderAgent: a version needs its file, and a note needs its version.
            if (Include_DocumentFileVersion.IsEnabled())
            {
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

                // The version's batch stamp is the start date in the target time zone minus the
                // target time zone value.
                yield return new Frame<DocumentFileVersionPacket>
                {
                    Original =
                    {
                        Id = IdVersion,
                        ParentId = Id,
                        IsPreferred = true,
                        Extension = { Path.GetExtension(Filename) },
                        File = 
                        {
                            Batch = { StampRelative = Input.DateStart.WithTimeZone(await TargetTimeZone) - await TargetTimeZone }
                        }
                    }
                }.Create();

                // Notes are checked only inside the version branch, so excluding versions drops
                // notes too; both entries use the template's Description as the note content.
                if (Include_DocumentFileNote.IsEnabled())
                {
                    yield return new Frame<DocumentFileVersionNotePacket>
                    {
                        Original =
                        {
                            Content = Input.Description,
                            Date = Input.DateStart.WithTimeZone(await TargetTimeZone),
                            ParentId = IdVersion
                        }
                    }.Create();
                }
            }
        }
    }
}
