/*
 * Turns cached calendar entry list items into migration packets, each kind gated by its own
 * include switch: the entry itself, one participant packet per distinct staff id, a related-matter
 * link and a category link. GetItemsAsync streams entries from the cache, newest first. For each
 * entry, ConvertItemAsync fetches the full details through the default API client, but uses them
 * only for the note text and the case id. Matters are looked up by case number and categories by
 * appointment type, both through injected caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Extract.Valravik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntryListJson, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }

    public required CalendarEntryApiCache Cache { protected get; init; }
    public required AppointmentTypeApiCache_BySubject Categories { protected get; init; }
    public required MatterListApiCache_ByCaseNumber Matters { protected get; init; }

    /// <summary>
    /// Returns null when no default client exists or the entry is private. Otherwise it tries the
    /// Outlook event endpoint first and then the calendar entry endpoint by ICalUId, and the second
    /// call runs only if the first produced no usable result.
    /// </summary>
    protected async Task<CalendarEntryGetJson> GetContentAsync(CalendarEntryListJson Input, CancellationToken Token = default)
    {
        CalendarEntryGetJson ret = null;

        var ApiClient = ApiClients.DefaultClient;
        if (ApiClient is not null)
        {
            // There are two types of Events in Outlook, if they are also linked to a Case, Valravik has created 2 entries
            // The Event itself, containing Date, Status etc. and the parent case, including the users to indicate that they are assigned to the case
            if (ret is null && Input.Private is false && Input.IsOutlookEvent)
            {
                // Outlook events are looked up by OutlookEventId within the user's mailbox, with
                // the email coalesced from a possibly blank value.
                Set(await ApiClient.GetEventEntries(Input.UserEmail.Coalesce()).GetAsync(Input.OutlookEventId, Token).DefaultAwait());
            }

            if (ret is null && Input.Private is false)
            {
                Set(await ApiClient.GetCalendarEntries(Input.UserEmail.Coalesce()).GetAsync(Input.ICalUId, Token).DefaultAwait());
            }
        }

        return ret;

        // A null response, or one whose BeginDateUtc is not after DateTime.MinValue, makes the
        // lifted comparison false. In that case ret stays null and the fallback lookup still runs.
        void Set(CalendarEntryGetJson Value)
        {
            if (Value?.BeginDateUtc > DateTime.MinValue)
            {
                ret = Value;
            }
        }
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryListJson Input, QueryExtractorInputContext InputContext)
    {
        // An entry without an Id throws before any packet is yielded.
        var CalendarEntryId = Input.Id ?? Errors.CalendarEntryWithoutId().Throw();
        // The detail fetch happens even when only the participant or category switches are on, so
        // every converted entry costs at least one API attempt.
        var CalendarEntry = await GetContentAsync(Input).DefaultAwait();

        if (Include_CalendarEntry.IsEnabled())
        {
            var Subject = Input.Subject.Coalesce();
            var Location = Input.Location.Coalesce();
            var From = Input.BeginDateUtc;
            var To = Input.EndDateUtc;

            yield return new Frame<CalendarEntryPacket>
            {
                Original =
                {
                    Id = CalendarEntryId,
                    Kind = CalendarEntryPacketKind.IsAllDay(Input.AllDayEvent),
                    Subject = Subject,
                    Description = TextMember.FromHtml(CalendarEntry?.Note),
                    Location = Location,
                    Date =
                    {
                        From = From,
                        Till = To
                    }
                },

                Source =
                {
                    Content = Serialize(Input)
                }
            }.Create();
        }

        if (Include_CalendarEntryParticipatingUser.IsEnabled())
        {
            // Distinct collapses repeated staff ids. For example, StaffIds [7, 7, 9] yields two
            // packets, whose ids aggregate the entry id with 7 and with 9.
            foreach (var StaffId in Input.StaffIds.EmptyIfNull().Distinct().ToList())
            {
                yield return new Frame<CalendarEntryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(CalendarEntryId, StaffId),
                        CalendarEntry = { Id = CalendarEntryId },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = StaffId
                        }
                    }
                }.Create();
            }
        }

        if (Include_CalendarEntryRelatedMatter.IsEnabled())
        {
            // The detail's case id is listed first and the case-number match second, then blanks
            // are dropped and the rest coalesced into one id. Either entry may be null when the
            // detail fetch failed or no matter matches.
            var MatterNumbers = new[] { CalendarEntry?.Case?.Id }.ToList();
            if (Input.CaseNumber is long MatterCaseNumber)
            {
                MatterNumbers.Add(Matters.ByIds[MatterCaseNumber].FirstOrDefault()?.Id);
            }

            var MatterId = MatterNumbers.WhereIsNotBlank().Coalesce();

            // CreateIfValid is used because MatterId can be blank when neither source yields a
            // matter.
            yield return new Frame<CalendarEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = CalendarEntryId,
                    CalendarEntry = { Id = CalendarEntryId },
                    RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket)
                }
            }.CreateIfValid();
        }

        if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
        {
            // An appointment type with no matching category gives null, which is coalesced before
            // the packet is built and validated by CreateIfValid.
            var CalenderEntryCategoryId = Categories.ByIds[Input.AppointmentType].FirstOrDefault()?.Id;

            yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = CalendarEntryId,
                    CalendarEntryCategory = { Id = CalenderEntryCategoryId.Coalesce() },
                    Participant =
                    {
                        Type = MigrationDbContextTables.CalendarEntryPacket,
                        Id = CalendarEntryId
                    }
                }
            }.CreateIfValid();
        }
    }

    /// <summary>
    /// Entries are sorted by BeginDateUtc descending, so the most recent appointments are converted
    /// first.
    /// </summary>
    protected override IAsyncEnumerable<CalendarEntryListJson> GetItemsAsync(CancellationToken Token) => Cache.SafeValues
        .OrderByDescending(x => x.BeginDateUtc)
        .ToAsyncEnumerable();
}
