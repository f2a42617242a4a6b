/*
 * Turns each note read from the injected note query into up to two frames: a note packet parented
 * to its matter, and a packet linking the note to its note category. Each frame is gated by its
 * own include flag, so one note can yield none, one or both. A missing note id becomes an empty
 * string, and both frames use that same id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class NoteAgent : Agent<NoteJson, Include_Any>
{
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Include_NoteCategoryParticipatingMatterNote Include_NoteCategoryParticipatingMatterNote { protected get; init; }

    /// <summary>
    /// Source of the notes to convert. GetItemsAsync returns it as the item stream, so like the
    /// flags it is a required init-only value that must be supplied when the agent is built.
    /// </summary>
    public required NoteApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(NoteJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        var Id = Input.Id ?? string.Empty;
        // The note's own table kind, reused below as the participant type so the category link
        // points back at this note.
        var Type = MigrationDbContextTables.NotePacket;

        if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterNote))
        {
            var Status = GetPacketStatus(Input);
            // The matter is the only parent candidate, so a note without a MatterId passes an
            // empty id paired with the matter packet type.
            var (ParentId, ParentType) =
                PolymorphicIds.FirstValidOrBlank(new (string, string)[] {
                    (Input.MatterId ?? string.Empty, MigrationDbContextTables.MatterPacket) });

            Frame<NotePacket> Frame = new()
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    Subject = Input.Subject ?? string.Empty,
                    Description = TextMember.FromHtml(Input.Description),
                    Date = Input.CreatedDate,
                    Parent = PolymorphicIds.From(ParentId, ParentType)
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            };
            yield return Frame.WithMeta(Input).Create();
        }
        // Checked independently of the note flag, so the category link can be emitted even when
        // the note packet is not; its category id is the note's raw Type field, or an empty string
        // when absent.
        if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_NoteCategoryParticipatingMatterNote))
            yield return new Frame<NoteCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    NoteCategory =
                    {
                        Id = Input.Type ?? string.Empty,
                    },
                    Participant =
                    {
                        Type = Type,
                        Id = Id
                    },
                }
            }.CreateIfValid();
    }

    /// <summary>
    /// The injected query object is returned unchanged as the async sequence of notes.
    /// </summary>
    protected override IAsyncEnumerable<NoteJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
