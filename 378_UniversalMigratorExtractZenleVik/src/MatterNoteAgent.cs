/*
 * Turns each note from the cached note query into one stored note packet, parented to the matter
 * named by the note's case id. The base agent pulls items through GetItemsAsync, which hands back
 * the cache as is, and passes each one to ConvertItemAsync. That method yields a frame only while
 * the matter-note include switch is enabled.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

class MatterNoteAgent
    : Agent<Connectivity.ZenleVik.NoteJson, UniversalMigrator.Agents.Include_Any>
{
    public required UniversalMigrator.Agents.Include_MatterNote Include_MatterNote { protected get; init; }
    public required Common.ZenleVik.Agents.MatterNoteApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Connectivity.ZenleVik.NoteJson Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
    {
        string PacketId
            = GetNoteId(Input.Id);

        // When the switch is off, the iterator ends without yielding, so the note produces no
        // packet.
        if (Include_MatterNote.IsEnabled())
        {
            string MatterId
                = GetMatterId(Input.Case?.Id);

            string Database
                = Storage.MigrationDbContextTables.MatterPacket;

            yield return new Storage.Frame<Storage.NotePacket>()
            {
                Original =
                {
                    Id = PacketId,
                    Subject = Input.Subject.Coalesce(),
                    Description = Storage.TextMember.FromHtmlOrText(Input.Note),
                    Date = Input.Date,
                    Parent = Storage.PolymorphicIds.From(MatterId, Database),
                    Created =
                    {
                        By = Storage.PolymorphicIds.FromUser(GetUserId(Input.Created_By))
                    },
                    Updated =
                    {
                        By = Storage.PolymorphicIds.FromUser(GetUserId(Input.Updated_By))
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<Connectivity.ZenleVik.NoteJson> GetItemsAsync(CancellationToken Token)
        => this.Cache;
}
