/*
 * Maps rows of a legacy query into immutable ArCost records. ListAsync passes the connection
 * details, the query text, the private Parser delegate and the token to LegacyParser.ListAsync,
 * and Parser builds one record from each row's data reader context.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable
#nullable enable

namespace UniversalMigrator.Extract.Omega.Legacy;

internal record ArCost : LegacyRecord<string>
{
    public required string Matter_Id { get; init; }

    public required string Invoice_Id { get; init; }

    public required decimal? Outstanding_Balance { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(this.Matter_Id, ARI.S2)
            .Postfix.AddExpression(this.Invoice_Id, ARI.S3);

    /// <summary>
    /// Every required property must be set in this initializer or the code won't compile, so adding
    /// a required property also means reading a column for it here.
    /// </summary>
    private static ArCost Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(ARI.S4),
        Matter_Id = Context.TryParseString(ARI.S5),
        Invoice_Id = Context.TryParseString(ARI.S6),
        Outstanding_Balance = Context.TryParseDecimal(ARI.S7).DefaultIsNull(decimal.Zero)
    };

    public static IAsyncEnumerable<ArCost> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var SQL = ARI.S8;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
