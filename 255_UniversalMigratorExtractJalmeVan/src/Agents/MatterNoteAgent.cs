/*
 * Converts one legacy matter note into up to two output frames: the note itself, and a record
 * linking that note to its note category. Each frame has its own include flag, so either can be
 * produced without the other. Both frames are yielded from the same async iterator. The note id is
 * computed once, so the two frames refer to the same note.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class MatterNoteAgent : Agent<MatterNote, Include_Any>
{
    /// <summary>
    /// Controls whether the note frame is emitted.
    /// </summary>
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    /// <summary>
    /// Controls whether the note-to-category link frame is emitted. It is checked independently of
    /// the note flag.
    /// </summary>
    public required Include_NoteCategoryParticipatingMatterNote Include_NoteCategoryParticipatingMatterNote { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
    {
        string NoteId = GetMatterNoteId(Input.Id);
        string NoteParticipatingEntityType = MigrationDbContextTables.NotePacket;
        string NoteCategoryId = GetNoteCategoryId(Input.Category_Id);

        // Deleted source notes are still emitted, with Deleted status, rather than skipped. Every
        // timestamp is shifted into the target time zone, and the note's parent is the matter the
        // source note belongs to.
        if (FlagOptions.IsEnabled (Include_MatterNote))
            yield return new Frame<NotePacket>
            {

                Original =
                {

                    Status =Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Normal,
                    Id = NoteId,

                    Subject = Input.Subject,
                    Description = TextMember.FromText(Input.Description),
                    Date = Input.Date.WithTimeZone (TargetTimeZone.Value),

                    Parent =PolymorphicIds.From(GetMatterId (Input.MatterId), MigrationDbContextTables.MatterPacket),

                    Created =
                    {

                        At = Input.Created_At.WithTimeZone (TargetTimeZone.Value),

                        By = PolymorphicIds.FromUser(GetUserId(Input.Created_By_Id))

                    },

                    Updated =
                    {

                        At = Input.Updated_At.WithTimeZone (TargetTimeZone.Value)

                    }

                },

                Source =
                {

                    Content = SerializeToString (Input.Raw_Content)

                }

            }.CreateIfValid();

        // The link reuses the note id as its own Id and as the participant id, with the
        // participant type set to the note table. This is how it points back at the note built
        // above.
        if (FlagOptions.IsEnabled (Include_NoteCategoryParticipatingMatterNote))
            yield return new Frame<NoteCategoryParticipatingEntityPacket>
            {

                Original =
                {

                    Id = NoteId,

                    NoteCategory =
                    {
                        Id = NoteCategoryId

                    },

                    Participant =
                    {
                        Type=NoteParticipatingEntityType,
                        Id = NoteId

                    }
                }

            }.CreateIfValid();

    }

}
