/*
 * Reads office rows into Office records that hold a reference code and a description. They are
 * streamed through LegacyParser.ListAsync with the SelectOfficeFromPreSelects query and the
 * private Parser.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

internal record Office : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }
    public required string Description { get; init; }

    /// <summary>
    /// Uses the Code and Description readers rather than TryParseString. Id is read with Oid from
    /// the MatterId column, and Description from the ClientName column.
    /// </summary>
    private static Office Parser(DataReaderParserContext Context)
    {
        return new Office
        {
            Id = Context.Oid(Strings.MatterId),
            ReferenceCode = Context.Code(Strings.ReferenceCode),
            Description = Context.Description(Strings.ClientName)
        };
    }

    public static IAsyncEnumerable<Office> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        string query = Strings.SelectOfficeFromPreSelects;
        return LegacyParser.ListAsync<Office>(ConnectionString, ConnectionType, Parser, query, Token);
    }

    /// <summary>
    /// Adds the description to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }
}
