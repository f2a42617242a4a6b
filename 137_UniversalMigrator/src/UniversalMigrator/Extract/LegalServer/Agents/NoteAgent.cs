/*
 * Turns note records streamed from the injected Cache query into NotePacket frames for migration.
 * Each note is kept only when its parent module's table is accepted by one of the four include
 * filters; otherwise it produces nothing. For kept notes, creator and updater user references
 * become polymorphic ids, and the packet's Source part keeps the serialized raw note and its view
 * URL.
 */
namespace UniversalMigrator.Extract.LegalServer.Agents;

internal class NoteAgent : Agent<NoteJson, Include_Any>
{
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Include_TaskEntryNote Include_TaskEntryNote { protected get; init; }
    public required Include_CalendarEntryNote Include_CalendarEntryNote { protected get; init; }

    public required Common.LegalServer.Agents.NoteApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(NoteJson Input, AgentContext InputContext)
    {
        var Id = GetNoteId(Input.Uuid);
        var (ParentId, ParentTable) = GetModuleId(Input.Module);

        // If no filter accepts the parent table, the loop yields nothing, so that note is dropped.
        if (Include_ContactNote.Includes_Parent(ParentTable)
            || Include_MatterNote.Includes_Parent(ParentTable)
            || Include_TaskEntryNote.Includes_Parent(ParentTable)
            || Include_CalendarEntryNote.Includes_Parent(ParentTable)
        )
        {
            // A missing creator makes the null-conditional pass null to GetUserId;
            // FirstValidOrBlank then returns the single pair if it is valid, else a blank pair.
            var (CreatedById, CreatedIdTable) = PolymorphicIds.FirstValidOrBlank(new[]
            {
                (GetUserId(Input.Created_By?.Uuid), MigrationDbContextTables.UserPacket),
            });

            var (UpdatedById, UpdatedIdTable) = PolymorphicIds.FirstValidOrBlank(new[]
            {
                (GetUserId(Input.Last_Updated_By?.Uuid), MigrationDbContextTables.UserPacket),
            });

            Frame<NotePacket> Output = new Frame<NotePacket>()
            {
                Original =
                {
                    Status = Input.Active ? PacketStatus.Active : PacketStatus.Deleted,

                    Id = Id,
                    DisplayOrder = Input.Id,

                    Subject = Input.Subject ?? "(Untitled)",
                    Description = TextMember.FromHtmlOrText(Input.Body, Input.Is_Html),

                    Date = Input.Date_Posted.WithOffset(),
                    Parent = PolymorphicIds.From(ParentId, ParentTable),

                    Created =
                    {
                        At = Input.Date_Time_Created,
                        By = PolymorphicIds.From(CreatedById, CreatedIdTable),
                    },

                    Updated =
                    {
                        At = Input.Last_Update.WithOffset(),
                        By = PolymorphicIds.From(UpdatedById, UpdatedIdTable),
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.Create();

            yield return Output;
        }
    }

    /// <summary>
    /// Items come straight from the Cache query, unfiltered; filtering happens per item in
    /// ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<NoteJson> GetItemsAsync(CancellationToken Token) => Cache;
}
