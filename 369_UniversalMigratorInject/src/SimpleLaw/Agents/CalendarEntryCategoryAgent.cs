/*
 * Injects calendar entry categories as event types whose parent type is calendar entry. Before
 * inserting, it looks for an existing event type of that parent type, matching first by subject
 * and then by reference code. If a match is found, the existing item is returned instead of
 * creating a duplicate. Items that already have a result id are updated.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SimpleLaw.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class CalendarEntryCategoryAgent : Agent<CalendarEntryCategoryPacket, Include_CalendarEntryCategory, object>
{
    public required EventTypeApiQuery Values { protected get; init; }

    /// <summary>
    /// Group concurrency is set to AgentConcurrency.None for this agent.
    /// </summary>
    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;


    protected override async Task<object> InjectItemAsync(Frame<CalendarEntryCategoryPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
    {
        object? ret = default(object);

        string ParentType = EventTypeRequestJson.ParentType_CalendarEntry;

        var Data = new EventTypeRequestJson()
        {
            ParentType = ParentType,
            ReferenceCode = Input.Final.ReferenceCode,
            Subject = Input.Final.Subject_Computed(),
            Description = Input.Final.Description
        }.WithMeta(Input, UserResults).AsDataReqest();

        if (Input.Result.Id.IsBlank())
        {
            // Existing event types are narrowed to the calendar-entry parent type so that a
            // same-named type under another parent is not reused.
            var items = await Values.Where(x => x.ParentType.AsText().Equals(ParentType)).ToListAsync();
            // Subject is tried first. The reference code is only tried when the subject is blank
            // or nothing matched it.
            if (Input.Final.Subject.IsNotBlank() && ret is null) { ret = items.Where(x => x.Name.AsText().Equals(Input.Final.Subject)).FirstOrDefault(); }
            if (Input.Final.ReferenceCode.IsNotBlank() && ret is null) { ret = items.Where(x => x.ReferenceCode.AsText().Equals(Input.Final.ReferenceCode)).FirstOrDefault(); }

            if (ret is null) { ret = await ApiClient.EventType.InsertAsync(Data); }
        }
        else
        {
            // A stored result id is updated without the lookup.
            if (ret is null) { ret = await ApiClient.EventType.UpdateAsync(Input.Result.Id, Data); }
        }

        return ret!;
    }
}
