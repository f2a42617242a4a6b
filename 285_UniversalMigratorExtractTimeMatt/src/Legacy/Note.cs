/*
 * Reads note rows from a Time Matters Notes table with one SQL query and turns each row into an
 * immutable Note record. ListAsync builds the query for the given schema and passes it, with the
 * private Parser, to LegacyParser.ListAsync, which returns the records as an asynchronous
 * sequence. Parser looks up columns by the aliases the query assigns, so renaming an alias in the
 * query means changing the matching name in Parser too.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;

/// <summary>
/// Id is inherited from LegacyRecord&lt;String&gt;, and Parser fills it from the rowId alias.
/// </summary>
internal record Note : LegacyRecord<String>
{
    public required DateTime Date { get; init; }
    public required String? ContactId { get; init; }
    public required String? MatterId { get; init; }
    public required ImmutableArray<String> Staff { get; init; }
    public required String? Created_By { get; init; }
    public required String? Subject { get; init; }
    public required String? Body { get; init; }
    public required DateTime? Created_At_Local { get; init; }
    public required DateTime? Updated_At_Local { get; init; }

    /// <summary>
    /// Appends Subject after whatever the base debugger display already holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Maps the current row to a Note; Date is composed from the separate noteDate and noteTime
    /// columns, and the created and updated stamps are each built from a date column plus a time
    /// column.
    /// </summary>
    private static Note Parser(DataReaderParserContext Context)
    {
        var Staff = Context.Primary_Staff_Initials(TimeMattersLegacyStringLengths.StaffInitialsLength);
        var Created_By = Context.TmCreatedBy_User_Login(TimeMattersLegacyStringLengths.StaffTeamsUserLength);

        return new()
        {
            Staff = Staff,
            Created_By = Created_By,

            Id = Context.TmId("rowId"),
            ContactId = Context.TmContactId("contactID"),
            MatterId = Context.TmMatterId("matterID"),
            Subject = Context.TmDescription(TimeMattersLegacyStringLengths.NoteSubjectLength),
            Body = Context.TmMemo("memoOrBody"),
            Date = Context.TmDateTime("noteDate", "noteTime"),
            Created_At_Local = Context.TmCreatedAt("dategmtCreated", "timeGmtCreated"),
            Updated_At_Local = Context.TmUpdatedAt("dateGmtUpdated", "timeGmtUpdated"),
        };
    }

    public static IAsyncEnumerable<Note> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, String Schema, CancellationToken Token = default)
    {
        // Doubling every closing bracket keeps the schema name inside the [ ] delimiters, so a
        // schema of a]b becomes [a]]b].
        var SafeSchema = Schema?.Replace("]", "]]");
        // Rows with a null description are dropped, and because each <> test on a null nt_ctck is
        // not true, notes with no contact code are dropped along with the four excluded codes;
        // results come out in creation date then time order.
        var QueryString =
            $""""
            select
             	   nt_pfk as [rowId],
                   nt_staffinits as [primarystaffinitials],
                   nt_creby as [createdby_userinitials],
                   nt_date as [noteDate],
                   nt_time as [noteTime],
                   nt_ctck as [contactID],
                   nt_mtck as [matterID],
                   nt_desc as [description],
                   nt_memo as [memoOrBody],
                   nt_crdate as [dategmtCreated],
                   nt_crtime as [timeGmtCreated],
                   nt_chdate as [dateGmtUpdated],
                   nt_chtime as [timeGmtUpdated]
            from [{SafeSchema}].Notes
            where nt_desc is not null and nt_ctck <> '+SYSTEM' and nt_ctck <> '+PRIVATE' and nt_ctck <> 'NOTICES' and nt_ctck <> 'SOL'
            order by nt_crdate, nt_crtime
            """";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
    }
}
