using System.Diagnostics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using __ = Text.__SolvaLio;

namespace UniversalMigrator.Extract.SolvaLio.Legacy;

/// <summary>
/// The Legacy <see cref="ExpenseActivityTemplate"/> Record
/// </summary>
internal record ExpenseActivityTemplate : LegacyRecord<string>
{
    /// <summary>
    /// The <see cref="Type"/> of the <see cref="ExpenseActivityTemplate"/> <see langword="record"/>
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
    protected override Type EqualityContract => typeof(ExpenseActivityTemplate);

    /// <summary>
    /// Subject
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    /// Decsription
    /// </summary>
    public required string Description { get; init; }

    /// <summary>
    /// Rate
    /// </summary>
    public required decimal Rate { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    /// <inheritdoc/>
    static ExpenseActivityTemplate Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(__.ExpenseActivityTemplateId),
        Subject = Context.TryParseString(__.Subject),
        Description = Context.TryParseString(__.Description),
        Rate = Context.TryParseDecimal(__.Rate),
    };
    /// <summary>
    /// List all <see cref="ExpenseActivityTemplate"/> Records
    /// </summary>
    /// <param name="ConnectionString"></param>
    /// <param name="ConnectionType"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    public static IAsyncEnumerable<ExpenseActivityTemplate> ListAsync(string ConnectionString
        , DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The template query has no Created column, so this record carries no Created_At, unlike
        // the other legacy records. The query must still return ExpenseActivityTemplateId,
        // Subject, Description and Rate.
        var query = __.ExpenseActivityTemplates;
        // Id is read from ExpenseActivityTemplateId rather than Id. That way it equals
        // ExpenseActivity.ExpenseActivityTemplateId, and activities can be joined to their
        // template by key.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
