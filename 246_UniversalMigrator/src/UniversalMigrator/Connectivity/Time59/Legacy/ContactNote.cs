/*
 * Reads contact notes from a legacy database: ListAsync forwards the SQLList query and Parser to
 * LegacyParser.ListAsync, and Parser maps each row to an Id, a ClientId and a Description.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Connectivity.Time59.Legacy;

public partial record ContactNote : LegacyRecord<long>
{
    public required long ClientId { get; init; }

    public required string Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }

    /// <summary>
    /// Unlike Contact, Id here is read from ColumnIDContactsID. The ! on Description only silences
    /// nullable warnings.
    /// </summary>
    static ContactNote Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(ColumnIDContactsID),
        ClientId = Context.TryParseLong(ColumnClientID),
        Description = Context.TryParseString(ColumnDescription, true)!,
    };

    public static IAsyncEnumerable<ContactNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SQL = SQLList;

        return LegacyParser.ListAsync<ContactNote>(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
