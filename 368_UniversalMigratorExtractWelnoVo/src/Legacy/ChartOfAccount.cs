/*
 * Builds a list of distinct general-ledger account codes by reading ReferenceCode from
 * GLTransactions, with each code used as both Id and ReferenceCode.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

/// <remarks>
/// This is just a list of distinct GL Accounts, not a "system of accounts".
/// </remarks>
internal record ChartOfAccount : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode);
    }

    #region Generated Code (RecordsBuilder V1.6)

    private static ChartOfAccount Parser(DataReaderParserContext Context)
    {
        // The collated Id column from the query is not read; Id is copied from ReferenceCode, so a
        // row with ReferenceCode 4000 gives Id 4000.
        var ReferenceCode = Context.TryParseString("ReferenceCode");
        return new ChartOfAccount
        {
            Id = ReferenceCode,
            ReferenceCode = ReferenceCode,
        };
    }

    public static IAsyncEnumerable<ChartOfAccount> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Query = """
            SELECT DISTINCT
                ReferenceCode COLLATE SQL_Latin1_General_CP850_CI_AI Id,
                ReferenceCode
            FROM GLTransactions
            ORDER BY Id
            """;
        // Distinct on the parsed records compares them by record value equality, as a second pass
        // after the SQL DISTINCT.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token)
                           .Distinct()
                           ;
    }

    #endregion

}
