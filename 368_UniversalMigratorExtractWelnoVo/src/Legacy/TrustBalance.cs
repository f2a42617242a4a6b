/*
 * Reads every transaction in the legacy dbo.Trust table as a TrustBalance record of matter, date
 * and amount. ListAsync passes its query and the private Parser to LegacyParser.ListAsync, and
 * Parser maps each row by the column aliases the query sets.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

/// <summary>
/// Represents a trust balance, containing matter ID, date, and amount.
/// </summary>
internal record TrustBalance : LegacyRecord<string>
{
    /// <summary>
    /// The matter ID.
    /// </summary>
    public required string MatterId { get; init; }
    /// <summary>
    /// The date.
    /// </summary>
    public required DateTime? Date { get; init; }
    /// <summary>
    /// The amount.
    /// </summary>
    public required decimal? Amount { get; init; }

    /// <summary>
    /// The debugger view shows the amount and the matter ID but leaves out the date.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Amount)
            .Postfix.AddExpression(MatterId, nameof(MatterId));
    }

    private static TrustBalance Parser(DataReaderParserContext Context)
    {
        return new TrustBalance
        {
            Id = Context.TryParseString(nameof(Id), true),
            MatterId = Context.TryParseString(nameof(MatterId), true),
            Date = Context.TryParseCustomDateTime(nameof(Date)),
            Amount = Context.TryParseDecimal(nameof(Amount))
        };
    }

    public static IAsyncEnumerable<TrustBalance> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // TransId and CreateDate are aliased to Id and Date so the nameof lookups in Parser find
        // them; changing an alias or a property name on its own breaks that match.
        const string Command = """
								SELECT      t.TransId AS Id
								          , t.MatterId
								          , t.CreateDate AS Date
								          , t.Amount
								FROM        dbo.Trust AS t;
								""";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }
}
