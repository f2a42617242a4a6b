/*
 * Loads every row of the Offices table as records holding the title as Subject, an optional parent
 * firm id and the last update time. ListAsync sends the unfiltered query and Parser to
 * LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EDocs.Legacy;

internal record Office : LegacyRecord<long>
{
    public required string Subject { get; init; }

    public required long? ParentFirmId { get; init; }

    public required DateTime? Updated_At_Local { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }

    /// <summary>
    /// A ParentId of 0 is turned into null by DefaultIsNull(0L), so 0 is read as having no parent
    /// firm; the title column must be present or parsing throws.
    /// </summary>
    private static Office Parser(DataReaderParserContext Context)
    {
        return new Office
        {
            Id = Context.TryParseSystemId(),
            Subject = Context.TryParseString(KnownColumnNames.Title, throwOnMissing: true),
            ParentFirmId = Context.TryParseLong(KnownColumnNames.ParentId).DefaultIsNull(0L),
            Updated_At_Local = Context.TryParseLastUpdate(KnownColumnNames.LastUpdate)
        };
    }

    public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
    {
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT * FROM [Offices]", Token);
    }
}
