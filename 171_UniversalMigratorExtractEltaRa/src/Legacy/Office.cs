/*
 * Models a legacy office, keyed by a long id rather than a string. ListAsync streams every row of
 * the offices table through LegacyParser, using Parser to build each record.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EltaRa.Legacy;

internal record Office : LegacyRecord<long>
{
    public required string Subject { get; init; }

    /// <summary>
    /// Appends Subject to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }

    /// <summary>
    /// Builds an Office from the id and subject columns of one row.
    /// </summary>
    private static Office? Parser(global::System.Data.DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong("id".Obfuscate())!,
            Subject = Context.TryParseString("subject".Obfuscate(), true)!
        };
    }

    public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        string SqlQuery = "Select * from offices;".Obfuscate();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }
}
