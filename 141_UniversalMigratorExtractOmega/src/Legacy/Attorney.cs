/*
 * Loads attorney rows, keyed by a long Id, into Attorney records. ListAsync passes its query and
 * Parser to LegacyParser.ListAsync, and Parser reads six columns per row, including a separate
 * RowId, a sequence number and an active flag.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable
#nullable enable

namespace UniversalMigrator.Extract.Omega.Legacy;

internal record Attorney : LegacyRecord<long>
{
    public required long RowId { get; init; }

    public required string FullName { get; init; }

    public required string Initials { get; init; }

    public required long SequenceNumber { get; init; }

    public required bool IsActive { get; init; }

    /// <summary>
    /// Shows FullName in the data section rather than in the postfix that the AR records use.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.FullName);


    /// <summary>
    /// Id and RowId come from two different columns, so their values need not match. IsActive is
    /// read with TryParseBoolYN rather than a plain bool parse.
    /// </summary>
    private static Attorney Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(ARI.S28),
        RowId = Context.TryParseLong(ARI.S29),
        FullName = Context.TryParseString(ARI.S30),
        Initials = Context.TryParseString(ARI.S31),
        SequenceNumber = Context.TryParseLong(ARI.S32),
        IsActive = Context.TryParseBoolYN(ARI.S33)
    };

    public static IAsyncEnumerable<Attorney> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var SQL = ARI.S34;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
