/*
 * Reads rows of a legacy matter custom-field table into immutable records. A static class builds
 * the numbered column names for each field kind once, such as Strings1 to Strings20 or
 * Picklists1Strings, plus a case-insensitive set of all of them. The record's Parser passes each
 * kind's column map to one of two GetValues helpers, which keep only the slots that yield a value.
 * It reads the key, matter, screen and audit fields from fixed column names. ListAsync hands
 * Parser and the table name to LegacyParser.ListAsync and returns the resulting sequence.
 */
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// Maps slot number to column name for each field kind; every map is filled once by the static
/// constructor and never changes afterwards.
/// </summary>
internal static class MatterCustomFieldValueColumns
{
    public static FrozenDictionary<int, string> Strings { get; }
    public static FrozenDictionary<int, string> MultiStrings { get; }
    public static FrozenDictionary<int, string> Comments { get; }
    public static FrozenDictionary<int, string> Integers { get; }
    public static FrozenDictionary<int, string> Money { get; }
    public static FrozenDictionary<int, string> Decimals { get; }
    public static FrozenDictionary<int, string> Dates { get; }
    public static FrozenDictionary<int, string> Bools { get; }
    public static FrozenDictionary<int, string> Picklists { get; }
    public static FrozenDictionary<int, string> PicklistStrings { get; }

    public static FrozenSet<string> ColumnNames { get; }

    /// <summary>
    /// Pairs each index with the name GetName builds for it, so index 5 with the Strings lambda
    /// gives the entry 5 to "Strings5".
    /// </summary>
    private static FrozenDictionary<int, string> GetColumns(IEnumerable<int> Indexes, Func<int, string> GetName)
    {
        return Indexes.Select(x => KeyValuePair.Create(x, GetName(x))).ToFrozenDictionary();
    }

    static MatterCustomFieldValueColumns()
    {
        // Each Range starts at 1, so slot numbers are 1-based and the last slot equals the count,
        // for example Strings20 or Dates25.
        Strings = GetColumns(Enumerable.Range(1, 20), x => $"{nameof(Strings)}{x}");
        MultiStrings = GetColumns(Enumerable.Range(1, 10), x => $"{nameof(MultiStrings)}{x}");
        Comments = GetColumns(Enumerable.Range(1, 4), x => $"{nameof(Comments)}{x}");
        Integers = GetColumns(Enumerable.Range(1, 10), x => $"{nameof(Integers)}{x}");
        Money = GetColumns(Enumerable.Range(1, 20), x => $"{nameof(Money)}{x}");
        Decimals = GetColumns(Enumerable.Range(1, 10), x => $"{nameof(Decimals)}{x}");
        Dates = GetColumns(Enumerable.Range(1, 25), x => $"{nameof(Dates)}{x}");
        Bools = GetColumns(Enumerable.Range(1, 15), x => $"{nameof(Bools)}{x}");
        Picklists = GetColumns(Enumerable.Range(1, 10), x => $"{nameof(Picklists)}{x}");
        // These names take the Picklists prefix with a Strings suffix, so index 3 gives
        // "Picklists3Strings", which stays distinct from "Strings3".
        PicklistStrings = GetColumns(Enumerable.Range(1, 10), x => $"{nameof(Picklists)}{x}{nameof(Strings)}");

        List<string> Values = [];

        Values.Add(Strings.Values);
        Values.Add(MultiStrings.Values);
        Values.Add(Comments.Values);
        Values.Add(Integers.Values);
        Values.Add(Money.Values);
        Values.Add(Decimals.Values);
        Values.Add(Dates.Values);
        Values.Add(Bools.Values);
        Values.Add(Picklists.Values);
        Values.Add(PicklistStrings.Values);

        // Comparison ignores case under the invariant culture, so a lookup of "money7" matches
        // "Money7".
        ColumnNames = Values.ToFrozenSet(StringComparer.InvariantCultureIgnoreCase);
    }
}

/// <summary>
/// One table row; each dictionary is keyed by the same 1-based slot number as the column maps and
/// holds only slots that produced a value.
/// </summary>
internal record MatterCustomFieldValue : AuditRecord<long>
{
    public required long MatterId { get; init; }

    public required long ScreenId { get; init; }

    public required ImmutableDictionary<int, string> Strings { get; init; }

    public required ImmutableDictionary<int, string> MultiStrings { get; init; }

    public required ImmutableDictionary<int, string> Comments { get; init; }

    public required ImmutableDictionary<int, long> Integers { get; init; }

    public required ImmutableDictionary<int, decimal> Money { get; init; }

    public required ImmutableDictionary<int, decimal> Decimals { get; init; }

    public required ImmutableDictionary<int, DateTime> Dates { get; init; }

    public required ImmutableDictionary<int, bool> Bools { get; init; }

    public required ImmutableDictionary<int, long> Picklists { get; init; }

    public required ImmutableDictionary<int, string> PicklistStrings { get; init; }

    /// <summary>
    /// Adds nothing to the base display, so the debugger shows only what AuditRecord builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// For value types, a slot is stored only when GetValue returns non-null; a null result leaves
    /// the key out instead of storing a default.
    /// </summary>
    private static ImmutableDictionary<int, T> GetValues<T>(IDictionary<int, string> Columns, Func<string, T?> GetValue)
        where T : struct
    {
        Dictionary<int, T> Values = [];

        foreach (var (Key, Value) in Columns)
        {
            var Result = GetValue($"{Value}");

            if (Result is not null)
            {
                Values[Key] = Result.Value;
            }
        }

        return Values.ToImmutableDictionary();
    }

    /// <summary>
    /// For strings, a slot is kept only when the result is non-null and IsNotBlank holds for it, so
    /// empty text cells do not appear in the dictionary.
    /// </summary>
    private static ImmutableDictionary<int, string> GetValues(IDictionary<int, string> Columns, Func<string, string?> GetValue)
    {
        Dictionary<int, string> Values = [];

        foreach (var (Key, Value) in Columns)
        {
            var Result = GetValue($"{Value}");

            if (Result is not null and var X && X.IsNotBlank())
            {
                Values[Key] = Result;
            }
        }

        return Values.ToImmutableDictionary();
    }

    /// <summary>
    /// Builds every custom-field dictionary first, then the record, pairing each kind with the
    /// Context parse that matches its column type.
    /// </summary>
    private static MatterCustomFieldValue Parser(DataReaderParserContext Context)
    {
        var _Strings = GetValues(MatterCustomFieldValueColumns.Strings, x => Context.TryParseString(x, true));
        var _MultiStrings = GetValues(MatterCustomFieldValueColumns.MultiStrings, x => Context.TryParseString(x, true));
        var _Comments = GetValues(MatterCustomFieldValueColumns.Comments, x => Context.TryParseString(x, true));
        // Each numeric, date and bool parse goes through DefaultIsNull with that type's zero value
        // before GetValues drops null results.
        var _Integers = GetValues<long>(MatterCustomFieldValueColumns.Integers, x => Context.TryParseLong(x).DefaultIsNull(0L));
        var _Money = GetValues<decimal>(MatterCustomFieldValueColumns.Money, x => Context.TryParseDecimal(x).DefaultIsNull(decimal.Zero));
        var _Decimals = GetValues<decimal>(MatterCustomFieldValueColumns.Decimals, x => Context.TryParseDecimal(x).DefaultIsNull(decimal.Zero));
        var _Dates = GetValues<DateTime>(MatterCustomFieldValueColumns.Dates, x => Context.TryParseDateTime(x).DefaultIsNull(default(DateTime)));
        // Bool slots use the Y/N parse rather than a generic boolean parse.
        var _Bools = GetValues<bool>(MatterCustomFieldValueColumns.Bools, x => Context.TryParseBoolYN(x).DefaultIsNull(false));
        var _Picklists = GetValues<long>(MatterCustomFieldValueColumns.Picklists, x => Context.TryParseLong(x).DefaultIsNull(0L));
        var _PicklistStrings = GetValues(MatterCustomFieldValueColumns.PicklistStrings, x => Context.TryParseString(x, true));

        // Id, MatterId and ScreenId come from fixed column names, while the audit user and
        // timestamp fields go through the Context Created and Updated helpers.
        return new()
        {
            Id = Context.TryParseLong("i115"),
            MatterId = Context.TryParseLong("B_Matter_i_Id_s_e_i59_xd"),
            ScreenId = Context.TryParseLong("ScreenId_xqkh"),
            Strings = _Strings,
            MultiStrings = _MultiStrings,
            Comments = _Comments,
            Integers = _Integers,
            Money = _Money,
            Decimals = _Decimals,
            Dates = _Dates,
            Bools = _Bools,
            Picklists = _Picklists,
            PicklistStrings = _PicklistStrings,
            Created_By_UserId = Context.Created_By("B_User_i_Id_s_e_i8"),
            Updated_By_UserId = Context.Updated_By("B_User_i_Id_s_e_i0"),
            Created_At_Local = Context.Created_At("C_d"),
            Updated_At_Local = Context.Updated_At("C_d_La"),
        };
    }

    /// <summary>
    /// Runs no query of its own; it passes the connection details, Parser, the table name and the
    /// token on to LegacyParser.ListAsync.
    /// </summary>
    public static IAsyncEnumerable<MatterCustomFieldValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var TableName = "R_0_MatterCustomFields_USER_x3q";
        return LegacyParser.ListAsync<MatterCustomFieldValue>(ConnectionString, ConnectionType, Parser, TableName, Token);
    }
}
