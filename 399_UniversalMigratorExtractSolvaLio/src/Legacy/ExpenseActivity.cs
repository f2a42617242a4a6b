using System.Diagnostics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using __ = Text.__SolvaLio;

namespace UniversalMigrator.Extract.SolvaLio.Legacy;

/// <summary>
/// The Legacy <see cref="ExpenseActivity"/> Record
/// </summary>
internal record ExpenseActivity : LegacyRecord<string>
{
    /// <summary>
    /// The <see cref="Type"/> of the <see cref="ExpenseActivity"/> <see langword="record"/>
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
    protected override Type EqualityContract => typeof(ExpenseActivity);

    /// <summary>
    /// Matter Id
    /// </summary>
    public required string MatterId { get; init; }

    /// <summary>
    /// Invoice Id
    /// </summary>
    public required string InvoiceId { get; init; }

    /// <summary>
    /// User Id
    /// </summary>
    public required string UserId { get; init; }

    /// <summary>
    /// Expense Activity Template Id
    /// </summary>
    public required string ExpenseActivityTemplateId { get; init; }

    /// <summary>
    /// Date
    /// </summary>
    public required DateOnly Date { get; init; }

    /// <summary>
    /// Rate
    /// </summary>
    public required decimal Rate { get; init; }

    /// <summary>
    /// Total
    /// </summary>
    public required decimal Total { get; init; }

    /// <summary>
    /// Decsription
    /// </summary>
    public required string Description { get; init; }

    /// <summary>
    /// Created At
    /// </summary>
    public required DateTime Created_At { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Description);

    /// <inheritdoc/>
    static ExpenseActivity Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(__.Id),
        MatterId = Context.TryParseString(__.MatterId),
        InvoiceId = Context.TryParseString(__.InvoiceId),
        UserId = Context.TryParseString(__.UserId),
        ExpenseActivityTemplateId = Context.TryParseString(__.ExpenseActivityTemplateId),
        Date = Context.TryParseDateOnly(__.Date),
        Rate = Context.TryParseDecimal(__.Rate),
        Total = Context.TryParseDecimal(__.Total),
        Description = Context.TryParseString(__.Description),
        Created_At = Context.Created_At(__.Created),
    };

    /// <summary>
    /// List all <see cref="ExpenseActivity"/> Records
    /// </summary>
    /// <param name="ConnectionString"></param>
    /// <param name="ConnectionType"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    public static IAsyncEnumerable<ExpenseActivity> ListAsync(string ConnectionString
        , DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query must return the columns the Parser reads: Id, MatterId, InvoiceId, UserId,
        // ExpenseActivityTemplateId, Date, Rate, Total, Description and Created. Rate and Total
        // are both read as stored. Total is not worked out from Rate, so the two can disagree and
        // the migration keeps both as they are. Date is read as a DateOnly, so any time part is
        // not kept.
        var query = __.ExpenseActivities;
        // ExpenseActivityTemplateId and InvoiceId are kept as raw strings. They link to the Id of
        // an ExpenseActivityTemplate or Invoice, which those records read from columns of the same
        // name. Rows are mapped by Parser and streamed, and Token can cancel the listing.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
