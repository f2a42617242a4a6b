/*
 * Sends each calendar entry packet to the API with its from and till times converted to UTC,
 * inserting when no result id is stored yet and updating the stored id otherwise.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SimpleLaw.Interfaces;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntryPacket, Include_CalendarEntry, object>
{
    protected override async Task<object> InjectItemAsync(Frame<CalendarEntryPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
    {
        object? ret = default(object);

        // A single captured time is passed to both GetFrom and GetTill so the two bounds are
        // computed against the same reference moment.
        DateTimeOffset TimeNow = DateTimeOffset.Now;

        var Data = new CalendarEntryRequestJson()
        {
            FromTimeUtc = Input.Final.Date.GetFrom(TimeNow).ToUniversalTime(),
            TillTimeUtc = Input.Final.Date.GetTill(TimeNow).ToUniversalTime(),
            Subject = Input.Final.Subject_Computed(),
            Description = Input.Final.Description.GetText(),
            Location = Input.Final.Location
        }.WithMeta(Input, UserResults).AsDataReqest();

        // A blank result id means the entry has not been created in the target yet.
        if (Input.Result.Id.IsBlank())
        {
            if (ret is null) { ret = await ApiClient.CalendarEntry.InsertAsync(Data); }
        }
        else
        {
            if (ret is null) { ret = await ApiClient.CalendarEntry.UpdateAsync(Input.Result.Id, Data); }
        }

        return ret!;
    }
}
