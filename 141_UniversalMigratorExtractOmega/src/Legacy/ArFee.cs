/*
 * Reads legacy rows into ArFee records with the same shape as ArCost. ListAsync hands its own
 * query and Parser to LegacyParser.ListAsync, and Parser fills in one record per row.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable
#nullable enable

namespace UniversalMigrator.Extract.Omega.Legacy;

internal record ArFee : LegacyRecord<string>
{
    public required string Matter_Id { get; init; }

    public required string Invoice_Id { get; init; }

    public required decimal? Outstanding_Balance { get; init; }

    /// <summary>
    /// Adds Matter_Id and Invoice_Id after the base display, using the same expression keys as the
    /// other AR records.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(this.Matter_Id, ARI.S2)
            .Postfix.AddExpression(this.Invoice_Id, ARI.S3);

    /// <summary>
    /// Id and Matter_Id use the same column keys as ArCost and ArInterest. The invoice and balance
    /// keys, like the query in ListAsync, belong to this record alone.
    /// </summary>
    private static ArFee Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(ARI.S4),
        Matter_Id = Context.TryParseString(ARI.S5),
        Invoice_Id = Context.TryParseString(ARI.S18),
        Outstanding_Balance = Context.TryParseDecimal(ARI.S19).DefaultIsNull(decimal.Zero)
    };

    public static IAsyncEnumerable<ArFee> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var SQL = ARI.S20;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
