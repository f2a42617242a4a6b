/*
 * Reads legacy expense activity templates into records holding an id, a reference code and a
 * subject. ListAsync passes the Sql.ExpenseActivityTemplate.List query and the private Parser to
 * LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record ExpenseActivityTemplate : LegacyRecord<Int64>
{
    public required String ReferenceCode { get; init; }
    public required String Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([this.ReferenceCode, this.Subject]);
    }

    /// <summary>
    /// ReferenceCode is filled from the Subject column and Subject from the Text column, so
    /// property names and column names do not line up.
    /// </summary>
    private static ExpenseActivityTemplate Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong(Sql.ExpenseActivityTemplate.Id),
            ReferenceCode = Context.TryParseString(Sql.ExpenseActivityTemplate.Subject),
            Subject = Context.TryParseString(Sql.ExpenseActivityTemplate.Text)
        };
    }

    public static IAsyncEnumerable<ExpenseActivityTemplate> ListAsync(
        String ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var sql = Sql.ExpenseActivityTemplate.List();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
