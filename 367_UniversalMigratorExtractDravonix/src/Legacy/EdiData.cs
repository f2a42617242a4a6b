/*
 * Turns each row of the EdiData query into an immutable record holding a client id, a matter id
 * and three fixed-size groups of numbered columns: eight money values, eight date values and
 * twenty-three string values. ListAsync pairs the query text with the private Parser and passes
 * both to LegacyParser.ListAsync, so callers get finished records as an async sequence. ToString
 * and PrintMembers chain to the base record, so its members print first and this record's fields
 * follow.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Library;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;
/// <summary>
/// Id lives on the base LegacyRecord&lt;long&gt;; this record adds only the two foreign ids and the
/// three value groups.
/// </summary>
internal record EdiData : LegacyRecord<long>
{
    public required long ClientId { get; init; }
    public required long MatterId { get; init; }
    /// <summary>
    /// Positional: index 0 holds MoneyValue1 and index 7 holds MoneyValue8, so MoneyValues[2] is
    /// the MoneyValue3 column; Parser always fills exactly eight entries.
    /// </summary>
    public required System.Collections.Immutable.ImmutableArray<decimal?> MoneyValues { get; init; }
    /// <summary>
    /// Same layout as the money group, with eight entries where DateValues[0] comes from DateValue1
    /// and DateValues[7] from DateValue8.
    /// </summary>
    public required System.Collections.Immutable.ImmutableArray<System.DateOnly?> DateValues { get; init; }
    /// <summary>
    /// Parser fills twenty-three entries, with StringValues[22] taken from StringValue23; entries
    /// are nullable because each TryParseString result is stored as returned.
    /// </summary>
    public required System.Collections.Immutable.ImmutableArray<string?> StringValues { get; init; }
    /// <summary>
    /// Adds nothing of its own, so the debugger shows only what LegacyRecord&lt;long&gt;
    /// contributes.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
    /// <summary>
    /// Builds one record from the reader context. The array order must follow the column numbers,
    /// because the values are reached by index. Money values pass through DefaultIsNull with 0m and
    /// dates through OldIsNull before they are stored, while strings are kept exactly as parsed.
    /// </summary>
    private static EdiData Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Oid(SQL.Columns.Oid),
        ClientId = Context.TryParseLong(SQL.Columns.ClientId),
        MatterId = Context.TryParseLong(SQL.Columns.MatterId),
        MoneyValues = [
            Context.TryParseDecimal(SQL.Columns.MoneyValue1).DefaultIsNull(0m),
            Context.TryParseDecimal(SQL.Columns.MoneyValue2).DefaultIsNull(0m),
            Context.TryParseDecimal(SQL.Columns.MoneyValue3).DefaultIsNull(0m),
            Context.TryParseDecimal(SQL.Columns.MoneyValue4).DefaultIsNull(0m),
            Context.TryParseDecimal(SQL.Columns.MoneyValue5).DefaultIsNull(0m),
            Context.TryParseDecimal(SQL.Columns.MoneyValue6).DefaultIsNull(0m),
            Context.TryParseDecimal(SQL.Columns.MoneyValue7).DefaultIsNull(0m),
            Context.TryParseDecimal(SQL.Columns.MoneyValue8).DefaultIsNull(0m)
        ],
        DateValues = [
            Context.TryParseDateOnly(SQL.Columns.DateValue1).OldIsNull(),
            Context.TryParseDateOnly(SQL.Columns.DateValue2).OldIsNull(),
            Context.TryParseDateOnly(SQL.Columns.DateValue3).OldIsNull(),
            Context.TryParseDateOnly(SQL.Columns.DateValue4).OldIsNull(),
            Context.TryParseDateOnly(SQL.Columns.DateValue5).OldIsNull(),
            Context.TryParseDateOnly(SQL.Columns.DateValue6).OldIsNull(),
            Context.TryParseDateOnly(SQL.Columns.DateValue7).OldIsNull(),
            Context.TryParseDateOnly(SQL.Columns.DateValue8).OldIsNull()
        ],
        StringValues = [
            Context.TryParseString(SQL.Columns.StringValue1),
            Context.TryParseString(SQL.Columns.StringValue2),
            Context.TryParseString(SQL.Columns.StringValue3),
            Context.TryParseString(SQL.Columns.StringValue4),
            Context.TryParseString(SQL.Columns.StringValue5),
            Context.TryParseString(SQL.Columns.StringValue6),
            Context.TryParseString(SQL.Columns.StringValue7),
            Context.TryParseString(SQL.Columns.StringValue8),
            Context.TryParseString(SQL.Columns.StringValue9),
            Context.TryParseString(SQL.Columns.StringValue10),
            Context.TryParseString(SQL.Columns.StringValue11),
            Context.TryParseString(SQL.Columns.StringValue12),
            Context.TryParseString(SQL.Columns.StringValue13),
            Context.TryParseString(SQL.Columns.StringValue14),
            Context.TryParseString(SQL.Columns.StringValue15),
            Context.TryParseString(SQL.Columns.StringValue16),
            Context.TryParseString(SQL.Columns.StringValue17),
            Context.TryParseString(SQL.Columns.StringValue18),
            Context.TryParseString(SQL.Columns.StringValue19),
            Context.TryParseString(SQL.Columns.StringValue20),
            Context.TryParseString(SQL.Columns.StringValue21),
            Context.TryParseString(SQL.Columns.StringValue22),
            Context.TryParseString(SQL.Columns.StringValue23),
        ]
    };
    public static System.Collections.Generic.IAsyncEnumerable<EdiData> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
    {
        // The SQL text is fixed per record type, so this method adds no filtering of its own.
        string Query = SQL.EdiData.DataService();
        // The connection string and type are forwarded unchanged; Token defaults to none, so the
        // sequence is cancelled only if the caller passes a token.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(nameof(EdiData));
        builder.Append(" { ");
        // PrintMembers below always returns true, so the space before the closing brace is always
        // written.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is added only when the base wrote members, so the text never starts with a
        // separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append(nameof(ClientId));
        builder.Append(" = ");
        builder.Append(ClientId.ToString());
        builder.Append(", ");
        builder.Append(nameof(MatterId));
        builder.Append(" = ");
        builder.Append(MatterId.ToString());
        builder.Append(", ");
        builder.Append(nameof(MoneyValues));
        builder.Append(" = ");
        // Each array is appended through its own ToString, not element by element.
        builder.Append(MoneyValues.ToString());
        builder.Append(", ");
        builder.Append(nameof(DateValues));
        builder.Append(" = ");
        builder.Append(DateValues.ToString());
        builder.Append(", ");
        builder.Append(nameof(StringValues));
        builder.Append(" = ");
        builder.Append(StringValues.ToString());
        // Returning true tells ToString that members were written.
        return true;
    }
}
