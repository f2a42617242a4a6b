/*
 * Reads the rows that link calendar entries to contacts. Each record is keyed by a
 * (CalendarEntryId, ContactId) tuple, not a single string. ListAsync runs the query through
 * LegacyParser and then drops records whose key pair has already appeared.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>
/// [RalteFen.CalendarEntryParticipatingContact]
/// </summary>
internal record CalendarEntryParticipatingContact
    : LegacyRecord<(string CalendarEntryId, string ContactId)>
{
    public required string CalendarEntryId { get; init; }
    public required string ContactId { get; init; }
    public required string Updated_ByIdUserName { get; init; }
    /// <summary>
    /// Declared here because this record derives from LegacyRecord directly and does not inherit
    /// Updated_At from LegacyBase.
    /// </summary>
    public required DateTime? Updated_At { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder: Builder)
            .Postfix.AddExpression(value: CalendarEntryId, name: "CalendarEntryId")
            .Postfix.AddExpression(value: ContactId, name: "ContactId");
    }

    private static CalendarEntryParticipatingContact Parser(DataReaderParserContext Context)
    {
        // Both ids are read once and reused for the Id tuple and for the separate properties, so
        // the two always hold the same values.
        var calendarEntryId = Context.TryParseString(name: "CalendarEntryId", trim: true);
        var contactId = Context.TryParseString(name: "ContactId", trim: true);
        var result = new CalendarEntryParticipatingContact
        {
            Id =
            (
                CalendarEntryId: calendarEntryId,
                ContactId: contactId
            ),
            CalendarEntryId = calendarEntryId,
            ContactId = contactId,
            Updated_ByIdUserName = Context.TryParseString(name: "Updated_ByIdUserName", trim: true),
            Updated_At = Context.UpdatedAt(Name: "Updated_At")
        };
        return result;
    }

    public static IAsyncEnumerable<CalendarEntryParticipatingContact> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string query =
            """
            SELECT [CalendarEntryID] AS [CalendarEntryId]
                 , [ContactID] AS [ContactId]       -- NOT rowid!
                 , [Updated_ByIdUserName]
                 , [Updated_At]
            FROM [RalteFen].[CalendarEntryParticipatingContact]
            """;
        // DistinctBy on the tuple key keeps only the first record for each pair. If ("E1","C7")
        // appears twice, one record is returned, and the update fields of the later row are
        // dropped.
        return LegacyParser
            .ListAsync(ConnectionString: ConnectionString, ConnectionType: ConnectionType,
                Parser: Parser, Query: query, Token: Token).DistinctBy(keySelector: x => x.Id);
    }
}
