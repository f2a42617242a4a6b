/*
 * Injects one calendar entry packet into Clio. It resolves the packet creator's mapped user id and
 * picks a target calendar: that user's own calendar, or the firm account calendar when there is no
 * mapped user. It then builds a request from the packet, with an over-long subject shortened and
 * carried into the description. Packets without a stored result id are created, and packets with
 * one are updated by that id.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static TT<UniversalMigrator.Inject.Clio.Text>;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntryPacket, CalendarEntryJson, Include_CalendarEntry>
{
    /// <summary>
    /// Gets the user maps to inject their calendar entries in the provided calendar, if any.
    /// </summary>
    public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }
    
    /// <summary>
    /// Gets the matter maps to inject their calendar entries as a related item, if any.
    /// </summary>
    public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }

    /// <summary>
    /// Gets the synchronizer logic for calendar items.
    /// </summary>
    public required CalendarSynchronizer Calendars { protected get; init; }
    
    protected override async Task<CalendarEntryJson> InjectItemAsync(Frame<CalendarEntryPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        CalendarEntryJson v = null;
        var Start = MigrationStartedAt.Value;
        long? User = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.Created.By.Id, x => x.Final.Created.By.Id);
        var Client = ApiClients.DefaultClient;
        if (Client == null)
        {
            throw new NoValidApiClientException();
        }
        CalendarJson User_Calendar = await Client.Calendars.Cache
            .WhereEnumerableAsync(x => x.Type == CalendarType.UserCalendar && x.Creator_Id == User)
            .FirstOrDefaultAsync()
            .DefaultAwait();
        // A mapped user who has no personal calendar is reported as a permissions problem rather
        // than quietly moved onto the firm calendar.
        if (User is not null && User_Calendar is null)
        {
            ThrowNoCalendarPermissions();
        }
        var Firm_Calendar = await Client.Calendars.Cache
            .WhereEnumerableAsync(x => x.Type == CalendarType.AccountCalendar)
            .FirstOrDefaultAsync()
            .DefaultAwait();
        // If neither calendar is found, Calendar_Owner_Id is sent as null.
        var Effective_Calendar = User_Calendar ?? Firm_Calendar;
        var Display_Subject = Input.Final.Subject_Computed();
        var Display_Description = Input.Final.Description_Computed();
        // A subject over 250 characters is kept whole in the description, alone or above a
        // separator and the original description, then middle-ellipsized to 250. For example, a
        // 300-character subject with a blank description gives that full subject as the
        // description.
        if (Display_Subject.Length > 250)
        {
            Display_Description = Display_Description.IsBlank()
                ? Display_Subject
                : new[] { Display_Subject, Frame.Separator, Display_Description }.JoinLine(1);
            Display_Subject = Display_Subject.EllipsizeMiddle(250);
        }
        var Request = new CalendarEntryRequest
        {
            Summary = Display_Subject,
            Description = Display_Description,
            All_Day = Input.Final.Kind == CalendarEntryPacketKind.AllDay,
            Start_At = Input.Final.Date.GetFrom(Start),
            End_At = Input.Final.Date.GetTill(Start),
            Location = Input.Final.Location,
            Calendar_Owner_Id = Effective_Calendar?.Id,
            Send_Email_Notification = false
        };
        // A blank result id means the entry was never injected, so it is created; otherwise the
        // stored id is used for an update.
        if (Input.Result.Id.IsBlank())
        {
            v = v ?? await Client.WithoutCaching.CalendarEntries.AddItem.ByData(Request).AsDataOrExceptionAsync().DefaultAwait();
        }
        else if (Input.Result.Id is { } RId)
        {
            v = v ?? await Client.WithoutCaching.CalendarEntries.UpdateItem.WithId(RId).ByData(Request).AsDataOrExceptionAsync().DefaultAwait();
        }
        return v;
    }
}
