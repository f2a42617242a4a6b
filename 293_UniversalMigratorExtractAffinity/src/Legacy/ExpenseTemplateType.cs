#pragma warning disable CA1062, CA1812, CA1860
namespace UniversalMigrator.Extract.Affinity.Legacy;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.Affinity.Legacy.Extensions;

/// <summary>
/// Expense payment type.
/// </summary>
internal record ExpenseTemplateType : LegacyRecord<string>
{
    /// <summary>
    /// Gets or sets the expense payment description.
    /// e.g. Expense Claim, Cash, Cheque.
    /// </summary>
    public required string Description { get; init; }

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
    private static new ExpenseTemplateType? Parser(DataReaderParserContext Context)
    {
        // TypeCode becomes the record Id, so it must be unique across pdexptype for downstream
        // lookups to match. Both fields are required, so the null-forgiving operator holds for any
        // row that parses.
        return new ExpenseTemplateType()
        {
            Id = Context.TryParseString(ExpenseTemplateTypeFields.TypeCode, required: true)!,
            Description = Context.TryParseString(ExpenseTemplateTypeFields.Description, required: true)!,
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
    public static IAsyncEnumerable<ExpenseTemplateType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // This lists every row in pdexptype without filtering. The field constants must match the
        // column names used in the SELECT list.
        var SqlQuery = $@"
SELECT  
  {ExpenseTemplateTypeFields.TypeCode}
, {ExpenseTemplateTypeFields.Description}
FROM
  pdexptype
";

        // Cancellation and the connection type are passed straight through. This method adds no
        // retry or paging of its own.
        return LegacyParser.ListAsync<ExpenseTemplateType>(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }
}
#pragma warning restore
