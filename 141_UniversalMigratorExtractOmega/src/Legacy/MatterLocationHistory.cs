/*
 * Reads every row of Matter_Location_History into records keyed by the RowID column. Each record
 * notes which file of a matter was checked out, on what date, by which user number and to which
 * location. ListAsync gives the query and Parser to LegacyParser.ListAsync, which builds the
 * records from the result.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Omega.Legacy;

internal record MatterLocationHistory: LegacyRecord<string>
{
    public required string Matter_Id { get; init; }
    public required string File_Id { get; init; }
    /// <summary>
    /// Nullable so that a checkout without a date can still be kept; the parsed date passes through
    /// OldIsNull, given an empty DateOnly? as its argument.
    /// </summary>
    public required DateOnly? CheckedOut_At { get; init; }
    public required long? CheckedOut_ByUserNumber { get; init; }
    public required string CheckedOutLocationId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(Matter_Id).Postfix.AddExpression(File_Id);

    private static MatterLocationHistory Parser(DataReaderParserContext Context) =>
        new MatterLocationHistory
        {
            Id = Context.TryParseString("RowID", true),
            Matter_Id = Context.TryParseString("Matter_ID", true),
            File_Id = Context.TryParseString("File_ID", true),
            CheckedOut_At = Context.ParseDateOnly("CheckedOutDate").OldIsNull(new DateOnly?()),
            CheckedOutLocationId = Context.TryParseString("CheckedOutLocation", true),
            CheckedOut_ByUserNumber = Context.TryParseLong("CheckedOutBy_UserNumber")
        };

    /// <summary>
    /// SELECT * ties Parser to the table keeping the columns RowID, Matter_ID, File_ID,
    /// CheckedOutDate, CheckedOutLocation and CheckedOutBy_UserNumber. Rows arrive sorted by IdCol.
    /// </summary>
    public static IAsyncEnumerable<MatterLocationHistory> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => 
            LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $$"""
                SELECT
                    *
                FROM Matter_Location_History
                ORDER BY {{IdCol}}
                """, Token);
}
