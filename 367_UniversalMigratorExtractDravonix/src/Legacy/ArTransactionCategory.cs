/*
 * Defines a string-keyed legacy record for transaction categories, one per row, built by Parser
 * and streamed by ListAsync, which hands Parser and the SELECT_All query to LegacyParser.
 * GetDebuggerDisplayBuilder, ToString and PrintMembers only render a record that is already built.
 */
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

internal record ArTransactionCategory : LegacyRecord<string>
{
    public required string Subject { get; init; }

    public required string Unit { get; init; }

    public required decimal Rate_Internal { get; init; }

    public required decimal Rate_External { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);

    /// <summary>
    /// Each key is produced by nameof, so renaming a property also changes the key passed to the
    /// context; the Invariant wrapper around a bare nameof just yields that name, e.g.
    /// "Rate_Internal".
    /// </summary>
    private static ArTransactionCategory Parser(DataReaderParserContext Context)
        => new ArTransactionCategory()
        {
            Id = Context.Code(), // CREATE_TIME
            Subject = Context.TryParseString(FormattableString.Invariant($"{nameof(Subject)}")), // NAME
            Rate_Internal = Context.TryParseDecimal(FormattableString.Invariant($"{nameof(Rate_Internal)}")), // PAY_RATE
            Rate_External = Context.TryParseDecimal(FormattableString.Invariant($"{nameof(Rate_External)}")), // MARKUP_RATE
            Unit = Context.TryParseString(FormattableString.Invariant($"{nameof(Unit)}")), // UNIT_OF_MEASURE
        };

    /// <summary>
    /// This method only picks the query and passes Parser along as a delegate; reading rows happens
    /// inside LegacyParser.
    /// </summary>
    public static IAsyncEnumerable<ArTransactionCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Query = ArTransactionCategoryExtractionRules.SELECT_All;
        return LegacyParser.ListAsync<ArTransactionCategory>(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    /// <summary>
    /// Output has the form "ArTransactionCategory { ... }", with a space before the closing brace
    /// only when PrintMembers reports that it wrote something.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(ArTransactionCategory));
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Base members come first, with ", " added only if the base wrote any, then the four fields in
    /// fixed order; the rates use decimal.ToString() with no format, so they follow the current
    /// culture, e.g. 12.5 may print as 12,5.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Subject)} = "));
        builder.Append(Subject);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Unit)} = "));
        builder.Append(Unit);
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Rate_Internal)} = "));
        builder.Append(Rate_Internal.ToString());
        builder.Append(", ");
        builder.Append(FormattableString.Invariant($"{nameof(Rate_External)} = "));
        builder.Append(Rate_External.ToString());
        return true;
    }
}
