/*
 * Loads country rows from a legacy database into records that carry a name and three codes.
 * ListAsync gives LegacyParser.ListAsync the fixed query and the private Parser, and returns its
 * async stream of records.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal record Country : LegacyRecord<long>
{
    public required string Subject { get; init; }
    public required string ReferenceCode { get; init; }
    public required string IsoCode { get; init; }
    public required string UnmCode { get; init; }

    /// <summary>
    /// Adds Subject as data and ReferenceCode as postfix to the base display. IsoCode and UnmCode
    /// are left out.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject)
        .Postfix.Add(ReferenceCode);

    /// <summary>
    /// All four string columns are read with the same TryParseString flag.
    /// </summary>
    private static Country Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(COLUMN.ID),
        Subject = Context.TryParseString(COLUMN.SUBJECT, true),
        ReferenceCode = Context.TryParseString(COLUMN.REFERENCECODE, true),
        IsoCode = Context.TryParseString(COLUMN.ISOCODE, true),
        UnmCode = Context.TryParseString(COLUMN.UNMCODE, true)
    };

    public static IAsyncEnumerable<Country> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = GENERATED.COUNTRY;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
