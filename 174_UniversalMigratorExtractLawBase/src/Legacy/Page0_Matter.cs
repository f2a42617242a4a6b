/*
 * Streams the non-deleted rows of the legacy Page0_Matter table, one record per matter, with
 * client, matter, status, date and staff fields. ListAsync gives a fixed SQL query and the static
 * Parser to LegacyParser.ListAsync, which returns the rows as an async sequence. Parser reads each
 * column by its property's nameof, so the query's aliases are what tie the legacy upper-case
 * column names to these properties.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawBase.Legacy;

record Page0_Matter : LegacyRecord<Int64>
{
    public Int64 PracticeAreaId { get; init; }
    public String Status { get; init; } = "";
    public DateTime Opened_At { get; init; }
    /// <summary>
    /// Closed_At is the one nullable date, since a matter that is still open may have no closing
    /// date.
    /// </summary>
    public DateTime? Closed_At { get; init; }
    public String ClientName { get; init; } = "";
    public String MatterName { get; init; } = "";
    public String ClientNumber { get; init; } = "";
    public String MatterNumber { get; init; } = "";
    public String ResponsibleAttorney { get; init; } = "";
    public String Paralegal { get; init; } = "";

    /// <summary>
    /// The debugger view adds only the matter number to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(MatterNumber);

    static Page0_Matter Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(nameof(Id)),
        PracticeAreaId = Context.TryParseLong(nameof(PracticeAreaId)),
        Status = Context.TryParseString(nameof(Status)),
        Opened_At = Context.TryParseDateTime(nameof(Opened_At)),
        Closed_At = Context.TryParseDateTime(nameof(Closed_At)).OldIsNull(), // 0000-00-00
        ClientName = Context.TryParseString(nameof(ClientName)),
        MatterName = Context.TryParseString(nameof(MatterName)),
        ClientNumber = Context.TryParseString(nameof(ClientNumber)),
        MatterNumber = Context.TryParseString(nameof(MatterNumber)),
        ResponsibleAttorney = Context.TryParseString(nameof(ResponsibleAttorney)),
        Paralegal = Context.TryParseString(nameof(Paralegal))
    };

    public static IAsyncEnumerable<Page0_Matter> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Each alias must equal a property name, for example CLIENT_NUMBER AS ClientNumber, or
        // Parser asks for a column the query does not return. Status is quoted with backticks so
        // it is read as a column name.
        const String sql = """
        SELECT ID, PracticeArea_ID AS PracticeAreaId, CURRENT_STATUS AS `Status`, OPENING_DATE AS Opened_At, CLOSING_DATE AS Closed_At, 
        clientname AS ClientName, MATTER_NAME AS MatterName, CLIENT_NUMBER AS ClientNumber, MATTER_NUMBER AS MatterNumber, 
        RESP_ATTORNEY AS ResponsibleAttorney, PARALEGAL AS Paralegal
        FROM Page0_Matter WHERE Deleted_At IS NULL 
        """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
