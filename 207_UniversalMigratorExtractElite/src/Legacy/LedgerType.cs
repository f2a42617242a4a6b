/*
 * LedgerType models a legacy ledger-type row keyed by a string id, with a description and a kind.
 * LedgerTypeTypes.Parse turns the row's type code into a LedgerTypeType, and Parser calls it while
 * filling a LedgerType from a reader row. ListAsync hands the query and Parser to
 * LegacyParser.ListAsync, and the equality, hash and printing overrides follow the same pattern as
 * Ledger.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy;

internal static class LedgerTypeTypes
{
    /// <summary>
    /// A null input stays null after ?., matches no string pattern and falls through to Unknown.
    /// The input is uppercased before the comparison, so a constant with any lowercase letter could
    /// never match.
    /// </summary>
    public static LedgerTypeType Parse(string? Input)
        => Input?.ToUpperInvariant() switch
        {
            string value when value == a.bm.zz() => LedgerTypeType.Credit,
            string value when value == a.bm.aaa() => LedgerTypeType.Debit,
            _ => LedgerTypeType.Unknown,
        };
}

internal record LedgerType : LegacyRecord<string>, IEquatable<LedgerType>
{
    public required LedgerTypeType Type { get; init; }
    public required string Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Description);

    static LedgerType Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseString(a.bm.aab(), true)!,
            Description = Context.TryParseString(a.bm.aac(), true)!,
            Type = LedgerTypeTypes.Parse(Context.TryParseString(a.bm.aad(), true))!,
        };

    public static IAsyncEnumerable<LedgerType> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        string query = a.bm.aae();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(a.bm.aaf());
        builder.Append(a.bm.ul());

        // PrintMembers below always returns true, so the space before the brace is always written.
        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(a.bm.um());

        builder.Append(a.bm.yn());
        builder.Append(Type);
        builder.Append(a.bm.xv());
        builder.Append(Description);
        return true;
    }

    /// <summary>
    /// This mixes the base hash and the two members with the same multiplier that Ledger uses.
    /// </summary>
    public override int GetHashCode()
        => (base.GetHashCode() * -1521134295
            + EqualityComparer<LedgerTypeType>.Default.GetHashCode(Type)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(Description);

    /// <summary>
    /// Type is an enum, so == here compares values.
    /// </summary>
    public virtual bool Equals(LedgerType? other) =>
        ReferenceEquals(this, other)
        || (base.Equals(other)
            && Type == other.Type
            && Description == other.Description);
}
