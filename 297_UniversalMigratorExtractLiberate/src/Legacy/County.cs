/*
 * Loads county rows from a legacy database into records that hold a name, a reference code and the
 * code of their country. ListAsync passes the fixed query and the private Parser to
 * LegacyParser.ListAsync and returns the resulting async stream.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal record County : LegacyRecord<long>
{
    public required string Subject { get; init; }
    public required string RefrerenceCode { get; init; }
    public required string CountryCode { get; init; }

    /// <summary>
    /// Shows Subject as data and RefrerenceCode as postfix after the base display. CountryCode is
    /// left out.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject)
        .Postfix.Add(RefrerenceCode);

    private static County Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(COLUMN.ID),
        Subject = Context.TryParseString(COLUMN.SUBJECT, true),
        RefrerenceCode = Context.TryParseString(COLUMN.REFRERENCECODE, true),
        CountryCode = Context.TryParseString(COLUMN.COUNTRYCODE, true)
    };

    public static IAsyncEnumerable<County> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string query = GENERATED.COUNTY;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
