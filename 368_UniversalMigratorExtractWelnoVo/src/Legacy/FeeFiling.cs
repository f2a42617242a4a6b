/*
 * Reads fee lines from the filing table. ListAsync passes a fixed query and Parser to
 * LegacyParser.ListAsync, and Parser turns each returned row into a FeeFiling. Printing, hashing
 * and equality add nothing beyond FeeBase; only the type name and the equality type change.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

// ReSharper disable once RedundantExtendsListEntry
internal record FeeFiling : FeeBase, IEquatable<FeeFiling>
{
    protected override Type EqualityContract => typeof(FeeFiling);

    /// <summary>
    /// Reads the same columns the query selects, so a column renamed in one place must be renamed
    /// in the other. File_Parent_ID fills MatterId and Entry_Reference_Id fills ReferenceCode. Each
    /// amount goes through DefaultIsNull with decimal.Zero before it is stored.
    /// </summary>
    private static FeeFiling Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("ID", required: true),
        MatterId = Context.TryParseString("File_Parent_ID", required: true),
        ReferenceCode = Context.TryParseString("Entry_Reference_Id", required: true),
        Description = Context.TryParseString("Description", required: true),
        Date = Context.TryParseDateOnly("Date"),
        Principal = Context.TryParseDecimal("Principal").DefaultIsNull(decimal.Zero),
        Interest = Context.TryParseDecimal("Interest").DefaultIsNull(decimal.Zero),
        Fees = Context.TryParseDecimal("fees").DefaultIsNull(decimal.Zero),
        Costs = Context.TryParseDecimal("costs").DefaultIsNull(decimal.Zero),
        Other = Context.TryParseDecimal("other").DefaultIsNull(decimal.Zero),
    };

    public static IAsyncEnumerable<FeeFiling> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // A row counts as active when is_active is NULL or 1. Rows with 0 or any other value are
        // left out.
        const string sql = """
            SELECT ID, File_Parent_ID, Entry_Reference_Id, Description, Date, Principal, Interest, fees, costs, other
            FROM filing as fi
            WHERE (fi.is_active is null OR fi.is_active = 1)
            """;

        return LegacyParser.ListAsync<FeeFiling>(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    public override string ToString()
    {
        StringBuilder s = new();

        s.Append(nameof(FeeFiling));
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

    public virtual bool Equals(FeeFiling? other)
        => ReferenceEquals(this, other)
        || base.Equals(other);

    [SetsRequiredMembers]
    protected FeeFiling(FeeFiling original)
        : base(original) { }

    // ReSharper disable once EmptyConstructor
    public FeeFiling() { }
}
