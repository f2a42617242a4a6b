/*
 * Reads fee lines from the judgment table, built the same way as filings. ListAsync hands a fixed
 * query and Parser to LegacyParser.ListAsync, and each row's values land in the FeeBase
 * properties. Only the table and the source of Date differ from FeeFiling.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

// ReSharper disable once RedundantExtendsListEntry
internal record FeeJudgment : FeeBase, IEquatable<FeeJudgment>
{
    protected override Type EqualityContract => typeof(FeeJudgment);

    /// <summary>
    /// Date comes from exhibit_date, not from a Date column. The other columns map as they do for
    /// filings, with each amount passed through DefaultIsNull with decimal.Zero.
    /// </summary>
    private static FeeJudgment Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("ID", required: true),
        MatterId = Context.TryParseString("File_Parent_ID", required: true),
        ReferenceCode = Context.TryParseString("Entry_Reference_Id", required: true),
        Description = Context.TryParseString("Description", required: true),
        Date = Context.TryParseDateOnly("exhibit_date"),
        Principal = Context.TryParseDecimal("Principal").DefaultIsNull(decimal.Zero),
        Interest = Context.TryParseDecimal("Interest").DefaultIsNull(decimal.Zero),
        Fees = Context.TryParseDecimal("fees").DefaultIsNull(decimal.Zero),
        Costs = Context.TryParseDecimal("costs").DefaultIsNull(decimal.Zero),
        Other = Context.TryParseDecimal("other").DefaultIsNull(decimal.Zero),
    };

    public static IAsyncEnumerable<FeeJudgment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The table is aliased fi, as in the filing query, and rows are kept when is_active is
        // NULL or 1. The column names Parser reads must match this SELECT list.
        const string sql = """
            SELECT ID, File_Parent_ID, Entry_Reference_Id, Description, exhibit_date, Principal, Interest, fees, costs, other
            FROM judgment as fi
            WHERE (fi.is_active is null OR fi.is_active = 1)
            """;

        return LegacyParser.ListAsync<FeeJudgment>(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    public override string ToString()
    {
        StringBuilder s = new();

        s.Append(nameof(FeeJudgment));
        s.Append(" { ");

        if (PrintMembers(s))
            s.Append(' ');

        s.Append('}');

        return s.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
        => base.PrintMembers(builder);

    public override int GetHashCode()
        => base.GetHashCode();

    /// <summary>
    /// Adds no properties of its own, so after the reference check it defers entirely to FeeBase.
    /// </summary>
    public virtual bool Equals(FeeJudgment? other)
        => ReferenceEquals(this, other)
        || base.Equals(other);

    [SetsRequiredMembers]
    protected FeeJudgment(FeeJudgment original)
        : base(original) { }

    // ReSharper disable once EmptyConstructor
    public FeeJudgment() { }
}
