/*
 * Turns each MatterNote record into one note packet when the matter-note include switch is
 * enabled. The note hangs under its matter through MatterId, and its description is converted from
 * HTML.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LorraVex.Agents;

internal class MatterNoteAgent : Agent<MatterNote, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
    {
        if (Include_MatterNote.IsEnabled())
        {
            var add = new Frame<NotePacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(Agent.ToWrite, Input.Id ?? MagicString.Unknown),
                    DisplayOrder = Input.DisplayOrder,
                    Subject = Input.Subject,
                    Description = TextMember.FromHtml(Input.Description),
                    Date = Input.Date,
                    Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket)
                }
            };

            yield return add.WithMeta(Input).Create();
        }
    }
}
