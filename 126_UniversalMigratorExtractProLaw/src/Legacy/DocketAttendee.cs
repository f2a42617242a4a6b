/*
 * Holds docket attendees by id, plus a lookup that groups them by attendee group id and is filled
 * by enumerating the attendee cache itself asynchronously.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class DocketAttendeeCache
        : LegacyDatabaseDictionary<LegacyDatabase, string, DocketAttendee>
{
}

internal class DocketAttendeesByAttendeeGroup
        : AsyncLookup<string, DocketAttendee>
{
    public required DocketAttendeeCache Cache { protected get; init; }

    protected override string GetId(DocketAttendee Input) => Input.AttendeeGroupId;

    protected override IAsyncEnumerable<DocketAttendee> GetValuesAsync() => Cache;
}
