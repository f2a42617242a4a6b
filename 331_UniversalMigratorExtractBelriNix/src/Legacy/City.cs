/*
 * Reads legacy city rows into City records. ListAsync passes the SQL text Query and the private
 * Parser to LegacyParser.ListAsync, which returns one record per row as an async stream.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using System.Threading;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.BelriNix.Legacy;
using static __CityColumns;

internal record City : LegacyRecord<string>
{
    [UsedImplicitly]
    public required string? Name { get; init; } = null;

    [UsedImplicitly]
    public required string? Region { get; init; } = null;

    [UsedImplicitly]
    public required string? PostalCode { get; init; } = null;

    [UsedImplicitly]
    public required string? County { get; init; } = null;

    [UsedImplicitly]
    public required string? CountryCodeId { get; init; } = null;

    /// <summary>
    /// Adds Name, which may be null, to the display data the base record builds, so the debugger
    /// shows it.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

    /// <summary>
    /// Maps one row: Id comes from the CityId column and CountryCodeId is read as an id, while the
    /// other fields are plain strings.
    /// </summary>
    private static City Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseId(CityId),
        Name = Context.TryParseString(element: __CityColumns.Name),
        Region = Context.TryParseString(element: __CityColumns.Region),
        PostalCode = Context.TryParseString(element: __CityColumns.PostalCode),
        County = Context.TryParseString(element: __CityColumns.County),
        CountryCodeId = Context.TryParseId(__CityColumns.CountryCodeId)
    };

    /// <summary>
    /// Returns the LegacyParser sequence directly, with the token passed through.
    /// </summary>
    public static IAsyncEnumerable<City> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Sql = Query;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }
}
