/*
 * Turns the case dates stored on each legacy matter into calendar entries, plus links from those
 * entries back to the matter. GetItemsAsync hands over the matter cache as the item source.
 * ConvertItemAsync walks each matter's CaseDates and names each date from its practice area's date
 * names when one is found. Each date gets one aggregate id that is reused for both the entry and
 * its link, which keeps the two packets joined. The two include switches act independently.
 */
namespace UniversalMigrator.Extract.Needles.Agents;

internal class MatterDateCalendarEntryAgent : Agent<Legacy.Matter, Include_Any>
{
    public required Include_CalendarEntry               Include_CalendarEntry               { protected get; init; }
    public required Include_CalendarEntryRelatedMatter  Include_CalendarEntryRelatedMatter  { protected get; init; }
    public required Legacy.PracticeAreaCache            PracticeAreas                       { protected get; init; }
    public required Legacy.MatterCache                  Cache                               { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Matter Input
                                                                     , QueryExtractorInputContext InputContext)
    {
        // This is null when the matter's practice area is not in the cache; the subject fallback
        // below covers that case.
        Legacy.PracticeArea? practiceArea = PracticeAreas.ById.TryGetValue(Input.PracticeAreaId);

        string? id = GetMatterId(Input.Id);

        string? recordType = MigrationDbContextTables.MatterPacket;

        foreach ((long lookupId, DateTime time) in Input.CaseDates)
        {
            // Falls back when there is no practice area, no DateNames, or no name for this lookup
            // id. For example, lookup 7 becomes "Case Date 7".
            string subject = practiceArea?.DateNames?.TryGetValue(lookupId) ?? $"Case Date {lookupId}";
            DateTime date = time;

            // Built from the matter id, a fixed CASE_TYPE tag and the lookup id. For example,
            // matter 42 with lookup 7 aggregates "42", "CASE_TYPE" and "7". The same value
            // identifies the entry, the link and the link's CalendarEntry reference.
            string? uniqueId = Frame.AggregateId($"{Input.Id}", "CASE_TYPE", $"{lookupId}");

            if (Include_CalendarEntry.IsEnabled(false))
            {
                yield return new Frame<CalendarEntryPacket>()
                           {
                                   Original =
                                           {
                                                   Id = uniqueId
                                                 , Subject = subject
                                                 , Date =
                                                           {
                                                                   From = date
                                                           }
                                           }
                           }.Create();
            }

            if (Include_CalendarEntryRelatedMatter.IsEnabled(false))
            {
                // RelatedTo pairs the converted matter id with the matter table type, so the link
                // targets the matter record.
                yield return new Frame<CalendarEntryRelatedEntityPacket>()
                           {
                                   Original =
                                           {
                                                   Id = uniqueId
                                                 , CalendarEntry = { Id = uniqueId }
                                                 , RelatedTo = PolymorphicIds.From(id, recordType)
                                           }
                           }.Create();
            }
        }
    }

    protected override IAsyncEnumerable<Legacy.Matter> GetItemsAsync(CancellationToken Token)
    {
        // Cache itself is returned as the async item sequence, so every cached matter is
        // converted.
        return Cache;
    }
}
