/*
 * Declares the caches for calendar entries, matters and matter value codes, plus a lookup that
 * collapses duplicate calendar entries. The deduplicated lookup takes its values from the keyed
 * calendar cache it is given. It compares entries through CalendarEntryDuplicateComparer, which
 * projects each entry onto a record of eleven scheduling fields and relies on record value
 * equality. Two entries that differ only in fields not copied into that record therefore count as
 * the same.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal class CalendarEntryCache : LegacyDatabaseDictionary<LegacyDatabase, (long CalendarId, long DiaryId), CalendarEntry>;

internal class CalendarEntryDeduplicatedCache : AsyncLookup<CalendarEntry, CalendarEntry>
{
    /// <summary>
    /// Must be set at construction; GetValuesAsync returns it directly, so the lookup sees exactly
    /// the entries this cache enumerates.
    /// </summary>
    public required CalendarEntryCache Cache { protected get; init; }

    /// <summary>
    /// Ids and values share the duplicate comparer, so both are matched on the projected record
    /// rather than on entry references.
    /// </summary>
    protected override System.Collections.Generic.IEqualityComparer<CalendarEntry> GetIdsComparer() =>
        CalendarEntryDuplicateComparer.Instance;

    protected override System.Collections.Generic.IEqualityComparer<CalendarEntry> GetValuesComparer() =>
        CalendarEntryDuplicateComparer.Instance;

    protected override System.Collections.Generic.IAsyncEnumerable<CalendarEntry> GetValuesAsync() => Cache;

    protected override async Task InitializeAsync() => await base.InitializeAsync();
}

internal class CalendarEntryDuplicateComparer : System.Collections.Generic.IEqualityComparer<CalendarEntry>
{
    public static CalendarEntryDuplicateComparer Instance { get; } = new();

    /// <summary>
    /// Null projects to null, so two null entries are equal and a null never equals an entry; a new
    /// record is built on every call.
    /// </summary>
    public bool Equals(CalendarEntry x, CalendarEntry y) =>
        CalendarEntryDuplicateRecord.FromCalendarEntry(x) == CalendarEntryDuplicateRecord.FromCalendarEntry(y);

    public int GetHashCode([DisallowNull] CalendarEntry obj) =>
        CalendarEntryDuplicateRecord.FromCalendarEntry(obj).GetHashCode();

    internal record CalendarEntryDuplicateRecord : DisplayRecord
    {
        public required DateTime? Date_From_Date { get; init; }

        public required TimeSpan? Date_From_Time { get; init; }

        public required DateTime? Date_Till_Date { get; init; }

        public required TimeSpan? Date_Till_Time { get; init; }

        public required long LocationId { get; init; }

        public required long? MatterId { get; init; }

        public required (long CalendarId, long DiaryId)? PartyContactId { get; init; }

        public required string? Location { get; init; }

        public required string? Appointment_Type { get; init; }

        public required string? Status { get; init; }

        public required string? Short_Notes { get; init; }

        /// <summary>
        /// Tells nullable analysis that a non-null input always yields a non-null result.
        /// </summary>
        [return: NotNullIfNotNull(nameof(Input))]
        public static CalendarEntryDuplicateRecord? FromCalendarEntry(CalendarEntry Input)
        {
            CalendarEntryDuplicateRecord? Result = null;

            if (Input is not null)
                Result = new CalendarEntryDuplicateRecord
                {
                    Date_From_Date = Input.Date_From_Date,
                    Date_From_Time = Input.Date_From_Time,
                    Date_Till_Date = Input.Date_Till_Date,
                    Date_Till_Time = Input.Date_Till_Time,
                    LocationId = Input.LocationId,
                    MatterId = Input.MatterId,
                    PartyContactId = Input.PartyContactId,
                    Location = Input.Location,
                    Appointment_Type = Input.Appointment_Type,
                    Status = Input.Status,
                    Short_Notes = Input.Short_Notes
                };

            return Result;
        }
    }
}

internal class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, long, Matter>;

internal class MatterValueCodeCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterValueCode>;
