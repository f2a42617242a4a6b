/*
 * Ledger models one legacy ledger row keyed by a long id, with its matter, ledger type, optional
 * invoice, date and amount. ListAsync passes a query string and the static Parser to
 * LegacyParser.ListAsync, which calls Parser to turn each reader row into a record. The
 * hand-written ToString, PrintMembers, GetHashCode and Equals all chain to the base record first
 * and then cover the five declared members.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy;

internal record Ledger : LegacyRecord<long>, IEquatable<Ledger>
{
    public required string MatterId { get; init; }
    public required string LedgerTypeId { get; init; }
    /// <summary>
    /// The parsed value goes through ZeroIsNull before it is stored here.
    /// </summary>
    public required long? InvoiceId { get; init; }
    public required DateTime Date { get; init; }
    public required decimal Amount { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(LedgerTypeId)
            .Data.Add(Amount);

    /// <summary>
    /// The trailing ! only silences the compiler's nullable warning and adds no runtime check.
    /// </summary>
    static Ledger Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong(a.bm.zp()),
            LedgerTypeId = Context.TryParseString(a.bm.zq(), true)!,
            MatterId = Context.TryParseString(a.bm.zl(), true)!,
            InvoiceId = Context.TryParseLong(a.bm.zg()).ZeroIsNull(),
            Date = Context.TryParseDateTime(a.bm.zr()),
            Amount = Context.TryParseDecimal(a.bm.zs()),
        };

    public static IAsyncEnumerable<Ledger> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        string query = a.bm.zt();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(a.bm.zu());
        builder.Append(a.bm.ul());

        // This type's PrintMembers always returns true, so a space always comes before the closing
        // brace.
        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only when the base wrote members, so that base output and these
        // members stay apart.
        if (base.PrintMembers(builder))
            builder.Append(a.bm.um());

        builder.Append(a.bm.zv());
        builder.Append(MatterId);
        builder.Append(a.bm.zw());
        builder.Append(LedgerTypeId);
        builder.Append(a.bm.ys());
        builder.Append(InvoiceId.ToString());
        builder.Append(a.bm.zx());
        builder.Append(Date.ToString());
        builder.Append(a.bm.zy());
        builder.Append(Amount.ToString());
        return true;
    }

    /// <summary>
    /// Each step multiplies by -1521134295 and adds one member's hash, so overflow wraps around
    /// under C#'s default unchecked arithmetic.
    /// </summary>
    public override int GetHashCode()
        => ((((base.GetHashCode() * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(MatterId)) * -1521134295
            + EqualityComparer<string>.Default.GetHashCode(LedgerTypeId)) * -1521134295
            + EqualityComparer<long?>.Default.GetHashCode(InvoiceId)) * -1521134295
            + EqualityComparer<DateTime>.Default.GetHashCode(Date)) * -1521134295
            + EqualityComparer<decimal>.Default.GetHashCode(Amount);

    /// <summary>
    /// The members of other are read only after base.Equals returns true, so the base call has to
    /// return false for a null argument.
    /// </summary>
    public virtual bool Equals(Ledger? other) =>
        ReferenceEquals(this, other)
        || (
            base.Equals(other)
            && MatterId == other.MatterId
            && LedgerTypeId == other.LedgerTypeId
            && InvoiceId == other.InvoiceId
            && Date == other.Date
            && Amount == other.Amount);
}
