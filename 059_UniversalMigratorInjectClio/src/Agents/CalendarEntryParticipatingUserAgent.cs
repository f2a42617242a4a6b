/*
 * Attaches a user's own calendar to an already-migrated calendar entry. For each packet, it
 * resolves the migrated entry id and user id from earlier results, then searches the cached
 * calendars for that user's calendar. It then sends an update, without email notification, whose
 * attendee list holds that calendar. Packets whose participant is not a user are filtered out
 * before injection.
 */
using MC;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents
{
    using CachedApiClient = CYNOVIA.Clio.Caching.CachedApiClient;
    using TCalendarEntry = CalendarEntryJson;

    internal class CalendarEntryParticipatingUserAgent : Agent<CalendarEntryParticipatingEntityPacket, CalendarEntryJson, Include_CalendarEntryParticipatingUser>
    {
        public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

        public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }

        public required CalendarApiCache Calendars { protected get; init; }

        protected override async Task<TCalendarEntry> InjectItemAsync(Frame<CalendarEntryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            TCalendarEntry? ret = null;

            var apiClient = ApiClients.DefaultClient
                ?? throw new NoValidApiClientException();

            // Maps the source calendar entry id to its migrated id, which is the target of the
            // update.
            var CalendarId = StorageAccess.GetOrThrow(Input, CalendarEntries, x => x.Final.CalendarEntry.Id, x => x.Final.CalendarEntry.Id);

            var UserId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id, x => x.Final.Participant.Id);

            // Takes the first calendar of user type whose creator matches the migrated user id; a
            // calendar with no creator never matches, and no match yields null.
            var userCalendar = Calendars.Values.Where(x =>
            {
                return x.Type == CalendarType.UserCalendar && x.Creator?.Id == UserId;
            }).FirstOrDefault()?.Id;

            // The pattern only matches a non-null id, so a user without a calendar falls to the
            // else branch.
            if (userCalendar is long UserCalendarId)
            {
                var request = new CalendarEntryRequest
                {
                    Attendees = new List<CalendarAttendeeRequest>
                    {
                        new AddCalendarAttendeeRequest
                        {
                            Id = UserCalendarId,
                            Type = CalendarAttendeeType.Calendar
                        }
                    }, 
                    Send_Email_Notification = false
                };

                // ret is always null here, so the update runs only when the packet has no result
                // id yet.
                if (Input.Result.Id.IsBlank() && ret is null)
                {
                    ret = await apiClient.WithoutCaching.CalendarEntries.UpdateItem.WithId(CalendarId).ByData(request).AsDataOrExceptionAsync().DefaultAwait();
                }
            }
            else
            {
                ThrowNoCalendarPermissions();
            }

            // When a result id already existed, no request is sent and null is returned.
            return ret!;
        }

        /// <summary>
        /// Narrows the base filter to packets whose participant type is the user packet table.
        /// </summary>
        protected override IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryParticipatingEntityPacket>> DbSet)
        {
            return base.ActionPlanBuilder_ApplyFilter(DbSet)
                .Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);
        }
    }
}
