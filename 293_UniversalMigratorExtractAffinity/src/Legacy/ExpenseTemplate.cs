#pragma warning disable CA1062, CA1812, CA1860
namespace UniversalMigrator.Extract.Affinity.Legacy;

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.Affinity.Legacy.Extensions;

/// <summary>
/// Expense payment method.
/// </summary>
internal record ExpenseTemplate : LegacyRecord<string>
{
    /// <summary>
    /// Gets or sets the expense payment method description.
    /// e.g. Expense Claim, Cash, Cheque.
    /// </summary>
    public required string Description { get; init; }

    /// <summary>
    /// Gets or sets the expense payment type's comparison field.
    /// When typegroup = EXP_PAYTYPEID the type refers to an expense method.
    /// </summary>
    public required string TypeGroup { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);

    /// <summary>
    /// Parses the specified <paramref name="Context"/>.
    /// </summary>
    /// <param name="Context">Context, cannot be <c>null</c>.</param>
    /// <returns>
    /// Parsed result, or <c>null</c>.
    /// </returns>
    [return: NotNullIfNotNull(nameof(Context))]
    private static new ExpenseTemplate? Parser(DataReaderParserContext Context)
    {
        // TypeGroup is read before the record is built so every required column is checked as one
        // set. The null-forgiving operator relies on required: true rejecting a missing value, so
        // Id, Description and TypeGroup are never null here.
        var TypeGroup = Context.TryParseString(ExpenseTemplateFields.TypeGroup, required: true)!;

        // Only the columns named in ListAsync's query are read. Adding a property means adding its
        // field to both the SELECT list and this initializer.
        return new ExpenseTemplate()
        {
            Id = Context.TryParseString(ExpenseTemplateFields.Id, required: true)!,
            Description = Context.TryParseString(ExpenseTemplateFields.Description, required: true)!,
            TypeGroup = TypeGroup,
        };
    }

    /// <summary>
    /// Lists all records.
    /// </summary>
    /// <param name="ConnectionString">Connection string.</param>
    /// <param name="ConnectionType">Data source type.</param>
    /// <param name="Token">Cancellation token.</param>
    /// <returns>
    /// List of records.
    /// </returns>
    public static IAsyncEnumerable<ExpenseTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Column names come from the field constants, so renaming a constant changes the query and
        // the parser together. The query has no WHERE clause, so every pdexppaytype row is listed
        // whatever its TypeGroup.
        var SqlQuery = $@"
SELECT  
  {ExpenseTemplateFields.Id}
, {ExpenseTemplateFields.Description}
, {ExpenseTemplateFields.TypeGroup}
FROM
  pdexppaytype
";

        // The parser is passed as a delegate, and each row read from the source is turned into one
        // record.
        return LegacyParser.ListAsync<ExpenseTemplate>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }
}
#pragma warning restore
