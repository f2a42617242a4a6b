/*
 * Reads matters that have a custom JMT date from the legacy dbo.Matter table into MatterJmtDate
 * records. ListAsync hands its fixed query and the private Parser to LegacyParser.ListAsync, and
 * Parser builds one record per row by column name, so the aliases in the query must match the
 * names Parser asks for.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

/// <summary>
/// Represents a record containing a matter ID and its custom JMT matter date.
/// </summary>
internal record MatterJmtDate : LegacyRecord<string>
{
    /// <summary>
    /// The matter ID.
    /// </summary>
    public required string MatterId { get; init; }
    /// <summary>
    /// The custom matter date.
    /// </summary>
    public required DateOnly? Custom_Matter_JmtDate { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Custom_Matter_JmtDate)
            .Postfix.AddExpression(MatterId, nameof(MatterId));
    }

    private static MatterJmtDate Parser(DataReaderParserContext Context)
    {
        // Id and MatterId both hold m.MatterId, because the query aliases that column to Id; the
        // nameof lookups tie these property names to the selected column names.
        return new MatterJmtDate
        {
            Id = Context.TryParseString(nameof(Id), true),
            MatterId = Context.TryParseString(nameof(MatterId), true),
            Custom_Matter_JmtDate = Context.TryParseDateOnly(nameof(Custom_Matter_JmtDate)).OldIsNull()
        };
    }

    public static IAsyncEnumerable<MatterJmtDate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Rows with a null date are filtered out here, so every listed matter has a date in the
        // source table.
        const string Command = """
			SELECT      m.MatterId AS Id
			          , m.MatterId
			          , m.custom_Matter_JmtDate
			FROM        dbo.Matter AS m
			WHERE       m.custom_Matter_JmtDate IS NOT NULL;
			""";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }
}
