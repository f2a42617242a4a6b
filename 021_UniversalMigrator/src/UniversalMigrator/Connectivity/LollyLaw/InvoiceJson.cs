/*
 * Holds one invoice as an immutable record. It carries thirteen members on top of those inherited
 * from AuditBase<Int64>: amounts, dates, a status, a contact reference and an optional array of
 * detail lines. ToString, PrintMembers, GetHashCode, Equals and the copy constructor each start
 * from the base's version. They then handle these thirteen members in declaration order. A
 * property added here has to be added to all of them, or equal records could print, hash or copy
 * differently. The copy constructor is what `with` expressions call.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Connectivity.LollyLaw;

/// <summary>
///     Invoice Json
/// </summary>
public record InvoiceJson : AuditBase<Int64>
{
    /// <summary>
    ///     Amount due.
    /// </summary>
    public Decimal? AmountDue { get; init; }

    /// <summary>
    ///     Total amount on bill.
    /// </summary>
    public Decimal? BillTotal { get; init; }

    /// <summary>
    ///     Contact
    /// </summary>
    public IdReferenceJson<Int64> Contact { get; init; }

    /// <summary>
    ///     Invoice Description.
    /// </summary>
    public String? Description { get; init; }

    /// <summary>
    ///     Discount.
    /// </summary>
    public Decimal? Discount { get; init; }

    /// <summary>
    ///     Due date.
    /// </summary>
    public DateTimeOffset? DueDate { get; init; }

    /// <summary>
    ///     Issue date.
    /// </summary>
    public DateTimeOffset? IssueDate { get; init; }

    /// <summary>
    ///     Invoice no.
    /// </summary>
    public Decimal? InvoiceNo { get; init; }

    /// <summary>
    ///     Paid amount.
    /// </summary>
    public Decimal? PaidAmount { get; init; }

    /// <summary>
    ///     Refund amount.
    /// </summary>
    public Decimal? RefundAmount { get; init; }

    /// <summary>
    ///     Invoice Status.
    /// </summary>
    public InvoiceJsonStatus Status { get; init; }

    /// <summary>
    ///     Tax amount.
    /// </summary>
    public Decimal? TaxAmount { get; init; }

    /// <summary>
    ///     Invoice details
    /// </summary>
    public ImmutableArray<InvoiceJsonDetail>? Details { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Extends the display built by the base rather than replacing it, adding only BillTotal to
        // its Data part; the other amounts stay out of the debugger view.
        return
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.AddExpression(BillTotal)
            ;
    }

    /// <inheritdoc />
    public override String ToString()
    {
        var __builder = new StringBuilder();
        __builder.Append("InvoiceJson");
        __builder.Append(" {");
        // PrintMembers below always returns true, so the space before the closing brace is always
        // written, giving text shaped like "InvoiceJson { ..., AmountDue = 12.50, ... }".
        if (PrintMembers(__builder)) __builder.Append(' ');
        __builder.Append('}');
        return __builder.ToString();
    }

    /// <inheritdoc />
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // The base prints its own members first; only when it reports that it wrote any is a comma
        // needed, so the two lists don't run together.
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append(nameof(AmountDue));
        builder.Append(" = ");
        // ToString on a Decimal? with no value returns an empty string, so a missing amount prints
        // as "AmountDue = " with nothing after it rather than throwing.
        builder.Append(AmountDue.ToString());
        builder.Append(", ");
        builder.Append(nameof(BillTotal));
        builder.Append(" = ");
        builder.Append(BillTotal.ToString());
        builder.Append(", ");
        builder.Append(nameof(Contact));
        builder.Append(" = ");
        builder.Append(Contact);
        builder.Append(", ");
        builder.Append(nameof(Description));
        builder.Append(" = ");
        builder.Append(Description);
        builder.Append(", ");
        builder.Append(nameof(Discount));
        builder.Append(" = ");
        builder.Append(Discount.ToString());
        builder.Append(", ");
        builder.Append(nameof(DueDate));
        builder.Append(" = ");
        builder.Append(DueDate.ToString());
        builder.Append(", ");
        builder.Append(nameof(IssueDate));
        builder.Append(" = ");
        builder.Append(IssueDate.ToString());
        builder.Append(", ");
        builder.Append(nameof(InvoiceNo));
        builder.Append(" = ");
        builder.Append(InvoiceNo.ToString());
        builder.Append(", ");
        builder.Append(nameof(PaidAmount));
        builder.Append(" = ");
        builder.Append(PaidAmount.ToString());
        builder.Append(", ");
        builder.Append(nameof(RefundAmount));
        builder.Append(" = ");
        builder.Append(RefundAmount.ToString());
        builder.Append(", ");
        builder.Append(nameof(Status));
        builder.Append(" = ");
        builder.Append(Status.ToString());
        builder.Append(", ");
        builder.Append(nameof(TaxAmount));
        builder.Append(" = ");
        builder.Append(TaxAmount.ToString());
        builder.Append(", ");
        builder.Append(nameof(Details));
        builder.Append(" = ");
        // An absent Details array prints as an empty string, the same as the nullable amounts
        // above.
        builder.Append(Details.ToString());
        // Always true because this record always writes its own members, which tells ToString, or
        // a derived record's PrintMembers, to add its separator.
        return true;
    }

    /// <inheritdoc />
    public override Int32 GetHashCode()
    {
        // Folds each member into a running hash as h = h * -1521134295 + memberHash, starting from
        // the base hash. With the base at 1 and AmountDue absent (hash 0), the first step gives
        // -1521134295. Absent nullable members contribute 0, and overflow wraps in the default
        // unchecked context. Details contributes the hash of its underlying array reference, not
        // of the detail lines inside it.
        return ((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<Decimal?>.Default.GetHashCode(AmountDue)) * -1521134295 +
          EqualityComparer<Decimal?>.Default.GetHashCode(BillTotal)) * -1521134295 +
         EqualityComparer<IdReferenceJson<Int64>>.Default.GetHashCode(Contact)) * -1521134295 +
        EqualityComparer<String?>.Default.GetHashCode(Description)) * -1521134295 +
       EqualityComparer<Decimal?>.Default.GetHashCode(Discount)) * -1521134295 +
      EqualityComparer<DateTimeOffset?>.Default.GetHashCode(DueDate)) * -1521134295 +
     EqualityComparer<DateTimeOffset?>.Default.GetHashCode(IssueDate)) * -1521134295 +
    EqualityComparer<Decimal?>.Default.GetHashCode(InvoiceNo)) * -1521134295 +
   EqualityComparer<Decimal?>.Default.GetHashCode(PaidAmount)) * -1521134295 +
  EqualityComparer<Decimal?>.Default.GetHashCode(RefundAmount)) * -1521134295 +
 EqualityComparer<InvoiceJsonStatus>.Default.GetHashCode(Status)) * -1521134295 +
EqualityComparer<Decimal?>.Default.GetHashCode(TaxAmount)) * -1521134295 +
EqualityComparer<ImmutableArray<InvoiceJsonDetail>?>.Default.GetHashCode(Details);
    }

    /// <inheritdoc />
    public virtual Boolean Equals(InvoiceJson? other)
    {
        // Because && binds tighter than ||, this reads as "same instance, or base equal and every
        // member equal". Members of other are read only after base.Equals(other) is true, so a
        // null argument stops at the base. Strings compare ordinally and case-sensitively. Two
        // Details arrays are equal only when they wrap the same underlying array, so separately
        // built but identical detail lists make two invoices unequal.
        return ReferenceEquals(this, other)
           || base.Equals(other)
           && EqualityComparer<Decimal?>.Default.Equals(AmountDue, other.AmountDue)
           && EqualityComparer<Decimal?>.Default.Equals(BillTotal, other.BillTotal)
           && EqualityComparer<IdReferenceJson<Int64>>.Default.Equals(Contact, other.Contact)
           && EqualityComparer<String?>.Default.Equals(Description, other.Description)
           && EqualityComparer<Decimal?>.Default.Equals(Discount, other.Discount)
           && EqualityComparer<DateTimeOffset?>.Default.Equals(DueDate, other.DueDate)
           && EqualityComparer<DateTimeOffset?>.Default.Equals(IssueDate, other.IssueDate)
           && EqualityComparer<Decimal?>.Default.Equals(InvoiceNo, other.InvoiceNo)
           && EqualityComparer<Decimal?>.Default.Equals(PaidAmount, other.PaidAmount)
           && EqualityComparer<Decimal?>.Default.Equals(RefundAmount, other.RefundAmount)
           && EqualityComparer<InvoiceJsonStatus>.Default.Equals(Status, other.Status)
           && EqualityComparer<Decimal?>.Default.Equals(TaxAmount, other.TaxAmount)
           && EqualityComparer<ImmutableArray<InvoiceJsonDetail>?>.Default.Equals(Details, other.Details)
            ;
    }

    /// <inheritdoc />
    protected override Type EqualityContract => typeof(InvoiceJson);

    /// <inheritdoc />
    [SuppressMessage("ReSharper", "RedundantOverriddenMember")]
    protected InvoiceJson(InvoiceJson original)
        : base(original)
    {
        // Each value is copied as is, so a `with` copy shares the original's Details array and its
        // strings rather than cloning them, until a property is reassigned in the initializer.
        AmountDue = original.AmountDue;
        BillTotal = original.BillTotal;
        Contact = original.Contact;
        Description = original.Description;
        Discount = original.Discount;
        DueDate = original.DueDate;
        IssueDate = original.IssueDate;
        InvoiceNo = original.InvoiceNo;
        PaidAmount = original.PaidAmount;
        RefundAmount = original.RefundAmount;
        Status = original.Status;
        TaxAmount = original.TaxAmount;
        Details = original.Details;
    }

    /// <inheritdoc />
    public InvoiceJson()
    {
    }
}
