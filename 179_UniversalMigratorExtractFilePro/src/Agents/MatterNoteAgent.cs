/*
 * Emits up to two note packets for each matter note record, one for each of its two note fields,
 * when the note include option is enabled. Each note is keyed by the matter id and its slot
 * number, and is parented to that matter.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class MatterNoteAgent : Agent<MatterNote, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterNote Input,
        QueryExtractorInputContext InputContext)
    {
        var parent = MigrationDbContextTables.MatterPacket;
        var parentId = Input.MatterId;

        if (Include_MatterNote.IsEnabled())
        {
            // A filled field gets its slot-specific legacy subject, and an empty one gets the
            // generic note subject. For matter M7, the second slot's id aggregates MatterPacket,
            // M7 and "2".
            var frames = new (int Order, string Content, string Subject)[]
            {
                (1, Input.Note_1!, Input.Note_1.IsNotNullOrEmpty() ? Messages.LegacyNote1 : Messages.Note),
                (2, Input.Note_2!, Input.Note_2.IsNotNullOrEmpty() ? Messages.LegacyNote2 : Messages.Note),
            };

            foreach (var (order, content, subject) in frames)
            {
                yield return new Frame<NotePacket>
                {
                    Original = new()
                    {
                        Id = Frame.AggregateId([parent, parentId, $"{order}"]),
                        Subject = subject,
                        Description = TextMember.FromText(content),
                        Parent = PolymorphicIds.From(parentId, parent),
                    },
                }
                .CreateIfValid();
            }
        }
    }
}
