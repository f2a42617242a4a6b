
/*
 * Converts each note into at most one note packet. The text comes from a file found through the
 * CSV cache when that file has content, and from the display name otherwise. The parent is picked
 * in a fixed order from the note's document, contact and matter ids, and the packet is emitted
 * only when one of the three note include options accepts that parent's table.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using CsvHelper;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;
using JsonSerializableAttribute = System.Text.Json.Serialization.JsonSerializableAttribute;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal class NoteAgent : Agent<Note, Include_Any>
{
    public required Include_ContactNote Include_ContactNote { protected get; init; }

    public required Include_MatterNote Include_MatterNote { protected get; init; }

    public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }

    public required Include_DocumentContent_RootPath Include_DocumentContent { protected get; init; }

    public required ContactOutlookItemCache Contacts { protected get; init; }

    public required NoteCsvCache CsvCache { protected get; init; }
    /// <summary>
    /// Parallel note conversion is capped at the web request concurrency setting.
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Note Input, QueryExtractorInputContext InputContext)
    {
        var Id = UniversalMigrator.Storage.Frame.AggregateId("Note", $"{Input.Id}");
        var Date = Input.DisplayDate.WithTimeZone(TargetTimeZone.Value);
        var Message = TextMember.FromText(Input.DisplayName);
        var Status = PacketStatus.Maintained;
        // A note missing from the CSV gives a null CsvNote, so GetFileName is called with a null
        // path.
        var CsvNote = CsvCache.ById.TryGetValue(Input.Id);
        var Path = GetFileName(CsvNote?.Path, Include_DocumentContent);
        var RTF = GetFileContent(Path);
        var mm = GetInvalidNoteComment(Path);

        // Non-blank file content wins: the status becomes Unloaded, the warning in mm is cleared,
        // and the text is read as HTML or plain text. Otherwise the display name stays as the text
        // and the warning remains.
        if (RTF != null && RTF.IsNotBlank())
        {
            Status = PacketStatus.Unloaded;
            mm = UnknownValue;
            Message = TextMember.FromHtmlOrText(RTF);
        }

        var RelatedObjectId = $"{Input.RelatedObjectId}";
        // Null ids interpolate to an empty string, so IsNotBlank below treats a missing id as
        // absent.
        var ContactId = $"{Input.ContactId}";
        var MatterId = $"{Input.MatterId}";
        var AmsLinkId = UnknownValue;
        var AmsLinkTableName = UnknownValue;

        // A document link beats a contact link, which beats a matter link; with none of them, both
        // the id and the table stay unknown.
        if (RelatedObjectId.IsNotBlank() && Input.RelatedObjectType == RelatedObjectTypes.DocumentItem)
        {
            AmsLinkId = RelatedObjectId;
            AmsLinkTableName = MigrationDbContextTables.DocumentFilePacket;
        }
        else if (ContactId.IsNotBlank())
        {
            // Contact ids are resolved through the contact cache rather than used as they are.
            AmsLinkId = GetContactId(ContactId, Contacts);
            AmsLinkTableName = MigrationDbContextTables.ContactPacket;
        }
        else if (MatterId.IsNotBlank())
        {
            AmsLinkId = MatterId;
            AmsLinkTableName = MigrationDbContextTables.MatterPacket;
        }

        // A note is written only when an include option accepts its parent table, and the frame
        // then goes through CreateIfValid rather than Create.
        if (Include_ContactNote.Includes_Parent(AmsLinkTableName) ||
            Include_MatterNote.Includes_Parent(AmsLinkTableName) ||
            Include_DocumentFileNote.Includes_Parent(AmsLinkTableName))
            yield return new Frame<NotePacket>
            {
                Comment = FrameComments.Warning(mm),
                Original =
                {
                    Status = Status,
                    Id = Id,
                    Description = Message,
                    Date = Date,
                    Parent = PolymorphicIds.From(AmsLinkId, AmsLinkTableName)
                }
            }.WithMeta(TargetTimeZone, Input).CreateIfValid();
    }
}
