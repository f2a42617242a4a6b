/*
 * Turns each legacy matter note into one note packet when the note include flag is enabled. The
 * packet attaches to its matter through the same text form of the matter id that MatterAgent
 * emits.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

internal class MatterNoteAgent : Agent<Legacy.MatterNote, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.MatterNote Input, QueryExtractorInputContext InputContext)
    {
        if (Include_MatterNote.IsEnabled())
        {
            Frame<NotePacket> frame = new()
            {
                Original =
                {
                    Status = (((PacketStatus?)(!Input.Is_Draft ? PacketStatus.Visible : PacketStatus.Invisible)) ?? default(PacketStatus)),
                    Id = $"{Input.Id}",
                    Description = TextMember.FromHtml(Input.Description),
                    Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
                    Created =
                    {
                        At = Input.Created_At,
                        By = PolymorphicIds.FromUser($"{Input.Created_By}")
                    },
                    Updated =
                    {
                        At = Input.Updated_At
                    }
                }
            };

            yield return frame.Create();
        }
    }
}
