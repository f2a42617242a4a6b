/*
 * Reads firm rows into Firm records that hold only an Id and a Name. The rows are streamed through
 * LegacyParser.ListAsync using the private Parser.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.NorveVex.Legacy;
internal record Firm : LegacyRecord<long>
{
    public required string? Name { get; init; }

    /// <summary>
    /// Adds the firm name as display data after whatever the base record shows.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name);

    /// <summary>
    /// Name is declared as string?, so code that uses a Firm must allow for a null name.
    /// </summary>
    static Firm Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(global::a.ay.afw()),
        Name = Context.TryParseString(global::a.ay.ahj()),
    };

    public static IAsyncEnumerable<Firm> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(
        ConnectionString: ConnectionString,
        ConnectionType: ConnectionType,
        Parser: Parser,
        Query: global::a.ay.ahk(),
        Token: Token);
}
