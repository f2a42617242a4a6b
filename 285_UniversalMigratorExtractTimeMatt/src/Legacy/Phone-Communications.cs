/*
 * Reads phone call records from Time Matters by joining phone events to their phone messages, and
 * maps each joined row into an immutable PhoneCommunication record. ListAsync escapes the schema,
 * builds the query and passes it with the private Parser to LegacyParser.ListAsync, which returns
 * the records as an asynchronous sequence. Parser reads each value by the alias the query gives
 * its column, so aliases such as "phone number one" must match exactly in both places. A small
 * helper maps a call-direction code to PhoneCommunicationDirection.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.TimeMatters.Legacy.TimeMattersLegacyStringLengths;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

internal static class PhoneCommunicationDirections
{
    /// <summary>
    /// The input is upper-cased with the invariant culture first, so nb-calldirection-outbound in
    /// any casing gives Outbound; a null input and every other value fall through to Unknown.
    /// </summary>
    public static PhoneCommunicationDirection Parse(String? Input) => Input?.ToUpperInvariant() switch
    {
        "NB-CALLDIRECTION-OUTBOUND" => PhoneCommunicationDirection.Outbound,
        _ => PhoneCommunicationDirection.Unknown,
    };
}

/// <summary>
/// Id is inherited from LegacyRecord&lt;String&gt;, and Parser fills it from the rowId alias.
/// </summary>
internal record PhoneCommunication : LegacyRecord<String>
{
    public required String? ContactId { get; init; }
    public required String? MatterId { get; init; }
    public required DateTime? DateFrom_Local { get; init; }
    public required DateTime? DateTill_Local { get; init; }
    public required String? From_Person { get; init; }
    public required String? From_Company { get; init; }
    public required String? To_Person { get; init; }
    public required String? To_Company { get; init; }
    public required String? Phone1 { get; init; }
    public required String? Phone2 { get; init; }
    public required String? Phone3 { get; init; }
    /// <summary>
    /// Staff lists are held as immutable arrays, one for the primary staff initials and one for the
    /// assisting staff initials.
    /// </summary>
    public required ImmutableArray<String> Primary_Staff_Initials { get; init; }
    public required ImmutableArray<String> Assisting_Staff_Initials { get; init; }
    public required String? Subject { get; init; }
    public required String? Body_Text { get; init; }
    public required DateTime? Created_At_Local { get; init; }
    public required DateTime? Updated_At_Local { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Builds one record from the current joined row. Each person, company and phone value is read
    /// with trimming turned on. The call start is built from the callDate and callTime columns, and
    /// the created and updated stamps are each built from a date column plus a time column.
    /// </summary>
    private static PhoneCommunication Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TmId("rowId"),
            ContactId = Context.TmContactId("contactID"),
            MatterId = Context.TmMatterId("matterID"),
            DateFrom_Local = Context.TmDateTime("callDate", "callTime").OldIsNull(),
            // The query returns no end time; it is read only where the result has one.
            DateTill_Local = Context.ColumnNames.Contains("endtime") ? Context.TmDateTill("callDate").OldIsNull() : null,
            From_Person = Context.TryParseString("fromPerson", TrimResult: true),
            From_Company = Context.TryParseString("fromCompany", TrimResult: true),
            To_Person = Context.TryParseString("toPerson", TrimResult: true),
            To_Company = Context.TryParseString("toCompany", TrimResult: true),
            Phone1 = Context.TryParseString("phone number one", TrimResult: true),
            Phone2 = Context.TryParseString("phone number two", TrimResult: true),
            Phone3 = Context.TryParseString("phone number three", TrimResult: true),
            Primary_Staff_Initials = Context.Primary_Staff_Initials(StaffInitialsLength),
            Assisting_Staff_Initials = Context.Assisting_Staff_Initials("assistingstaffinitials"),
            Subject = Context.TryParseString(PhoneConversationSubjectLength, TrimResult: true),
            Body_Text = Context.TmMemo("memoBody"),
            Created_At_Local = Context.TmCreatedAt("dateGmtCreated", "timeGmtCreated").OldIsNull(),
            Updated_At_Local = Context.TmUpdatedAt("dateGmtUpdated", "timeGmtUpdated").OldIsNull()
        };
    }

    public static IAsyncEnumerable<PhoneCommunication> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, String Schema, CancellationToken Token = default)
    {
        // Doubling every closing bracket keeps the schema name inside the [ ] delimiters wherever
        // it is used in the query, so a schema of a]b becomes [a]]b].
        var SafeSchema = Schema?.Replace("]", "]]");
        // The inner join keeps only events that have a matching phone message, and events whose
        // contact code is one of the four listed are excluded. The first sort key is the event key
        // cast to text, so it sorts as a string: 10 comes before 9. Within each event, rows are
        // sorted by sequence and then by call date, both in descending order.
        var QueryString =
            $""""
            select
                 pc_pfk as [rowId],
                 pc_staffinits as [primarystaffinitials],
                 pc_staffinits2 as [assistingstaffinitials],
                 pc_phone as [phone number one],
                 pc_phone2 as [phone number two],
                 pc_phone3 as [phone number three],
                 pc_othname as [fromPerson],
                 pc_person as [toPerson],
                 pc_othfirm as [fromCompany],
                 pc_ourfirm as [toCompany],
                 cast(ph_pfk as varchar) as [parentPhoneRecord],
                 pc_calldir as [direction],
                 pc_subject as [description],
                 pc_memo as [memoBody],
                 pc_dateofcall as [callDate],
                 era. [timeofcall] as [callTime],
                 pc_duration as [duration],
                 ph_ctck as [contactID],
                 ph_mtck as [matterID],
                 ph_callerfk_sv as [callerPerson_CachedOnly],
                 ph_callerfirmfk_sv as [callerCompany_CachedOnly],
                 ph_callfk_sv as [calledPerson_CachedOnly],
                 ph_callfirmfk_sv as [calledCompany_CachedOnly],
                 pc_crdate as [dateGmtCreated],
                 pc_crtime as [timeGmtCreated],
                 pc_chdate as [dateGmtUpdated],
                 pc_chtime as [timeGmtUpdated]
             from [{SafeSchema}].PhoneEvents era
             inner join [{SafeSchema}].PhoneMsg web on era.[phonemessagefk] = web. [pf]
             where pe_ctck <> '+SYSTEM' and pe_ctck <> '+GROUP' and pe_ctck <> 'NOTICES' and pe_ctck <> 'SOL'
            order by (cast(pe_pfk as varchar)), pe_seq desc, pc_dateofcall desc
            """";
        // Nothing runs against the database here; the query is only handed to
        // LegacyParser.ListAsync together with Parser and the token.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
    }
}
