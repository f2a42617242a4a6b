/*
 * Holds one line of an invoice, with an amount, a total and an optional matter reference, on top
 * of the members of JsonRecord<Int64>. Text output, hashing, equality and copying each extend the
 * base's version with these three members.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LollyLaw;

/// <summary>
///     Invoice detail
/// </summary>
public record InvoiceJsonDetail : JsonRecord<Int64>
{
    /// <summary>
    ///     Amount
    /// </summary>
    public Decimal? Amount { get; init; }

    /// <summary>
    ///     Total amount
    /// </summary>
    public Decimal? TotalAmount { get; init; }

    /// <summary>
    ///     Matter
    /// </summary>
    public IdReferenceJson<Int64>? Matter { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // TotalAmount goes into the Data part and the matter's Id into the Postfix part; the ?.
        // operator passes null when Matter is absent instead of throwing.
        return
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.AddExpression(TotalAmount).Postfix.AddExpression(Matter?.Id)
            ;
    }

    /// <inheritdoc />
    public override String ToString()
    {
        var __builder = new StringBuilder();
        __builder.Append("InvoiceJsonDetail");
        __builder.Append(" {");
        if (PrintMembers(__builder)) __builder.Append(' ');
        __builder.Append('}');
        return __builder.ToString();
    }

    /// <inheritdoc />
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // Base members come first, then Amount, TotalAmount and Matter. An absent Matter appends
        // nothing after "Matter = ", and absent amounts print as empty strings.
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append(nameof(Amount));
        builder.Append(" = ");
        builder.Append(Amount.ToString());
        builder.Append(", ");
        builder.Append(nameof(TotalAmount));
        builder.Append(" = ");
        builder.Append(TotalAmount.ToString());
        builder.Append(", ");
        builder.Append(nameof(Matter));
        builder.Append(" = ");
        builder.Append(Matter);
        return true;
    }

    /// <inheritdoc />
    public override Int32 GetHashCode()
    {
        // Starting from the base hash, each of the three members is combined as h * -1521134295 +
        // memberHash, with absent values contributing 0.
        return ((base.GetHashCode() * -1521134295 + EqualityComparer<Decimal?>.Default.GetHashCode(Amount)) * -1521134295 +
         EqualityComparer<Decimal?>.Default.GetHashCode(TotalAmount)) * -1521134295 +
        EqualityComparer<IdReferenceJson<Int64>?>.Default.GetHashCode(Matter);
    }

    /// <inheritdoc />
    public virtual Boolean Equals(InvoiceJsonDetail? other)
    {
        // Besides the base comparison and the three members, Id is compared directly. An extra
        // condition only narrows equality, so records judged equal here still hash alike.
        return ReferenceEquals(this, other)
           || base.Equals(other)
           && EqualityComparer<Decimal?>.Default.Equals(Amount, other.Amount)
           && EqualityComparer<Decimal?>.Default.Equals(TotalAmount, other.TotalAmount)
           && EqualityComparer<IdReferenceJson<Int64>?>.Default.Equals(Matter, other.Matter)
           && EqualityComparer<Int64>.Default.Equals(Id, other.Id)
            ;
    }

    /// <inheritdoc />
    protected override Type EqualityContract => typeof(InvoiceJsonDetail);

    /// <inheritdoc />
    [SuppressMessage("ReSharper", "RedundantOverriddenMember")]
    protected InvoiceJsonDetail(InvoiceJsonDetail original)
        : base(original)
    {
        // Copies the three members for `with` expressions; the base constructor handles the
        // inherited ones.
        Amount = original.Amount;
        TotalAmount = original.TotalAmount;
        Matter = original.Matter;
    }

    /// <inheritdoc />
    public InvoiceJsonDetail()
    {
    }
}
