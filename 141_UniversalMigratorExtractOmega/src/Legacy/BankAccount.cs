/*
 * Turns legacy bank account rows into BankAccount records that hold only a long Id and a reference
 * code, loaded through LegacyParser.ListAsync with this file's query and Parser.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable
#nullable enable

namespace UniversalMigrator.Extract.Omega.Legacy;

internal record BankAccount : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.ReferenceCode);

    /// <summary>
    /// Id is read with Context.Id rather than a TryParse call, using the same column key as the Id
    /// of the AR records.
    /// </summary>
    private static BankAccount Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(ARI.S4),
        ReferenceCode = Context.TryParseString(ARI.S42)
    };

    public static IAsyncEnumerable<BankAccount> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var SQL = ARI.S43;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
