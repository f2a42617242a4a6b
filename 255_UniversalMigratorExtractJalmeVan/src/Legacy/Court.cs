/*
 * Streams the Court table as Court records, each carrying its name, address, county link, clerk
 * name, memo and all raw column values. ListAsync supplies the query and Parser to LegacyParser
 * and passes the result through WhereIdIsNotDefaultAsync, while Parser maps one reader row at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

[DebuggerDisplay($"{{{nameof(GetDebuggerDisplayBuilder)}.{nameof(DisplayBuilder.Display)},nq}}")]
internal record Court : LegacyBase<Int64>
{
    public required string FullName { get; init; }

    public required string Address { get; init; }

    /// <summary>
    /// Held as Int64, the same key type County records use for their Id.
    /// </summary>
    public required Int64 CountyId { get; init; }

    public required string Contact_Custom_ClerkName { get; init; }

    public required string Memo { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FullName);
    }

    /// <summary>
    /// Each column is looked up by its property's nameof, so each property name doubles as the
    /// column name it reads, Contact_Custom_ClerkName included, and renaming a property changes the
    /// query's column.
    /// </summary>
    private static Court Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(nameof(Id)),
            FullName = Context.TryParseString(nameof(FullName), true),
            Address = Context.TryParseString(nameof(Address), true),
            CountyId = Context.TryParseLong(nameof(CountyId)),
            Contact_Custom_ClerkName = Context.TryParseString(nameof(Contact_Custom_ClerkName), true),
            Memo = Context.TryParseString(nameof(Memo), true),
            Raw_Content = Context.TryParseAllValues()
        };
    }

    public static IAsyncEnumerable<Court> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SelectQuery = $"SELECT * FROM Court";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectQuery, Token)
            .WhereIdIsNotDefaultAsync();
    }
}
