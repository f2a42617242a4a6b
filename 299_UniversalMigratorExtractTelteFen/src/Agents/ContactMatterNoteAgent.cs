using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class ContactMatterNoteAgent : Agent<ContactMatterNote, Include_Any>
{
    /// <summary>
    /// The types of parent entities that should be associated with the given note.
    /// </summary>
    public required Include_ContactNote Include_ContactNote { protected get; init; }

    /// <summary>
    /// The types of parent entities that should be associated with the given note.
    /// </summary>
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    /// <summary>
    /// Configuration cache of note types.
    /// </summary>
    public required ContactMatterNoteTypeCache Cache { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactMatterNote Input, QueryExtractorInputContext InputContext)
    {
        // The note id is shared by both parents; Frame.AggregateId prefixes it with the parent
        // table so the matter copy and the contact copy get distinct ids.
        var originalNoteId = $"{Input.Id}";
        var subject = "<unreadable>";
        // A missing cache or an unknown note type leaves the placeholder subject rather than
        // failing the note.
        if (Cache.ById?.TryGetValue(Input.NoteTypeId, out var contactNoteType) ?? false)
        {
            subject = contactNoteType.Subject;
        }

        // One note can yield up to two frames, one under its matter and one under its contact,
        // depending on which parents are included.
        foreach (var parentEntityType in new string[] { MigrationDbContextTables.MatterPacket, MigrationDbContextTables.ContactPacket })
        {
            // Filter out any parent entities that are not currently included.
            if (!Include_ContactNote.Includes_Parent(parentEntityType)
                && !Include_MatterNote.Includes_Parent(parentEntityType))
            {
                // A parent type is skipped only when neither include setting accepts it.
                continue;
            }

            // Matter ids are used as given, while contact ids go through GetContactId with the
            // contact kind.
            var parentEntityId = parentEntityType == MigrationDbContextTables.MatterPacket
                ? $"{Input.MatterId}"
                : GetContactId(Input.ContactId, Input.ContactKind);

            var noteDestinationFrame = new Frame<NotePacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(parentEntityType, originalNoteId),
                    Subject = subject,
                    Description = TextMember.FromHtml(Input.BodyHtml),
                    Parent = PolymorphicIds.From(parentEntityId, parentEntityType),
                },
            }.WithMeta(Input, TargetTimeZone);

            yield return noteDestinationFrame.Create();
        }
    }
}
