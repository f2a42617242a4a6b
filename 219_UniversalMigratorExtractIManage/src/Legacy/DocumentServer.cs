/*
 * Maps rows of the Document_Server table to immutable records keyed by a string id, each with a
 * location and a root path. ListAsync runs a fixed query through the connection string's ListAsync
 * extension, which turns each row into a record with Parser. The debugger display adds the
 * location to the base display.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.IManage.Legacy;

/// <remarks>
/// Abbreviation: DS
/// </remarks>
internal record DocumentServer : LegacyRecord<string>
{
    public required string Location { get; init; }
    public required string RootPath { get; init; }

    static DocumentServer Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseString("DS_Id", true),
            Location = Context.TryParseString("DS_Location", true),
            RootPath = Context.TryParseString("DS_Root_Path", true)
        };
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Location)
        ;
    }

    public static IAsyncEnumerable<DocumentServer> ListAsync(string ConnectionString,
                                                             DatabaseConnectionType ConnectionType,
                                                             CancellationToken Token = default)
    {
        // These column names must match the ones Parser reads, so renaming a column means changing
        // both places.
        const string query = @"SELECT
          DS_Id,
          DS_Location,
          DS_Root_Path
        FROM Document_Server";
        return ConnectionString.ListAsync(ConnectionType,
                                          Parser,
                                          query,
                                          Token: Token);
    }
}
