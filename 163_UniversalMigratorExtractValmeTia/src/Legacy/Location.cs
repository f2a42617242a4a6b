/*
 * Lists the Location rows whose Category is 'Engineer', turning each into a record with an Id, a
 * Subject and an Enabled flag. The debugger shows the subject and enabled status.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy;

internal record Location : LegacyRecord<string>
{
    public required string Subject { get; init; }
    public required bool Enabled { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Status.IsEnabled(Enabled);
    }

    private static Location? Parser(DataReaderParserContext Context)
    {
        return new Location
        {
            Id = Context.TryParseString(nameof(Id), true),
            Subject = Context.TryParseString(nameof(Subject), true),
            Enabled = Context.TryParseBool(nameof(Enabled))
        };
    }

    public static IAsyncEnumerable<Location> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The Category column is used only for filtering and is not stored in the record, so every
        // Location returned is an engineer row.
        const string sqlStatement = "SELECT * FROM [Location] WHERE Category = 'Engineer'";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlStatement, Token);
    }
}
