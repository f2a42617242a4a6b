using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Harvest;

/// <summary>
/// A Harvest invoice.
/// </summary>
public record InvoiceJson : JsonBase
{
    /// <summary>
    /// The client key of the invoice.
    /// </summary>
    public string? Client_Key { get; set; }

    /// <summary>
    /// The invoice number.
    /// </summary>
    public string? Number { get; set; }

    /// <summary>
    /// The purchase order number.
    /// </summary>
    public string? Purchase_Order { get; set; }

    /// <summary>
    /// The invoice amount.
    /// </summary>
    public decimal Amount { get; set; }

    /// <summary>
    /// The amount due.
    /// </summary>
    public decimal Due_Amount { get; set; }

    /// <summary>
    /// The tax percentage. Tax must be a positive decimal value of two decimal places or less. For example, 8.25 is a valid value, but 8.255 is not.
    /// </summary>
    public decimal? Tax { get; set; }

    /// <summary>
    /// The dollar amount of the tax.
    /// </summary>
    public decimal? Tax_Amount { get; set; }

    /// <summary>
    /// The Compound Tax (CST) percentage.
    /// </summary>
    public decimal? Tax2 { get; set; }

    /// <summary>
    /// The calculated dollar amount of the CST.
    /// </summary>
    public decimal? Tax2_Amount { get; set; }

    /// <summary>
    /// The discount percentage. Discount must be a positive decimal value of two decimal places or less. For example, 8.25 is a valid value, but 8.255 is not.
    /// </summary>
    public decimal? Discount { get; set; }

    /// <summary>
    /// The dollar amount of the discount.
    /// </summary>
    public decimal? Discount_Amount { get; set; }

    /// <summary>
    /// The subject line of the invoice.
    /// </summary>
    public string? Subject { get; set; }

    /// <summary>
    /// Any extra notes for the invoice.
    /// </summary>
    public string? Notes { get; set; }

    /// <summary>
    /// The state of the invoice.
    /// </summary>
    public InvoiceJsonState State { get; set; }

    /// <summary>
    /// The start date of the invoice period.
    /// </summary>
    public DateTimeOffset? Period_Start { get; set; }

    /// <summary>
    /// The end date of the invoice period.
    /// </summary>
    public DateTimeOffset? Period_End { get; set; }

    /// <summary>
    /// The issue date of the invoice.
    /// </summary>
    public DateTimeOffset? Issue_Date { get; set; }

    /// <summary>
    /// The due date of the invoice.
    /// </summary>
    public DateTimeOffset? Due_Date { get; set; }

    /// <summary>
    /// The payment term of the invoice.
    /// </summary>
    public string? Payment_Term { get; set; }

    /// <summary>
    /// The datetime the invoice was sent.
    /// </summary>
    public DateTimeOffset? Sent_At { get; set; }

    /// <summary>
    /// The datetime the invoice was paid.
    /// </summary>
    public DateTimeOffset? Paid_At { get; set; }

    /// <summary>
    /// The date the invoice was paid.
    /// </summary>
    public DateTimeOffset? Paid_Date { get; set; }

    /// <summary>
    /// The datetime the invoice was closed.
    /// </summary>
    public DateTimeOffset? Closed_At { get; set; }

    /// <summary>
    /// The currency associated with the account where the invoice is from.
    /// </summary>
    public string? Currency { get; set; }

    /// <summary>
    /// The client for the invoice.
    /// </summary>
    public IdReference<CompanyJson>? Client { get; set; }

    /// <summary>
    /// An array of invoice line items.
    /// </summary>
    public ImmutableArray<InvoiceItemJson>? Line_Items { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="InvoiceJson"/> class.
    /// </summary>
    public InvoiceJson()
        : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="InvoiceJson"/> class as a copy of another instance.
    /// </summary>
    protected InvoiceJson(InvoiceJson original)
        : base(original)
    {
        // Every property is copied by assignment, so reference-typed values such as Client are
        // shared with the original, not cloned. A property added to this record must be added here
        // too, or the copy made by a with-expression will silently leave it at its default.
        Client_Key = original.Client_Key;
        Number = original.Number;
        Purchase_Order = original.Purchase_Order;
        Amount = original.Amount;
        Due_Amount = original.Due_Amount;
        Tax = original.Tax;
        Tax_Amount = original.Tax_Amount;
        Tax2 = original.Tax2;
        Tax2_Amount = original.Tax2_Amount;
        Discount = original.Discount;
        Discount_Amount = original.Discount_Amount;
        Subject = original.Subject;
        Notes = original.Notes;
        State = original.State;
        Period_Start = original.Period_Start;
        Period_End = original.Period_End;
        Issue_Date = original.Issue_Date;
        Due_Date = original.Due_Date;
        Payment_Term = original.Payment_Term;
        Sent_At = original.Sent_At;
        Paid_At = original.Paid_At;
        Paid_Date = original.Paid_Date;
        Closed_At = original.Closed_At;
        Currency = original.Currency;
        // Line_Items is a nullable ImmutableArray, so the copy holds the same underlying array as
        // the original; both records see identical contents, and neither can change them through
        // the array.
        Client = original.Client;
        Line_Items = original.Line_Items;
    }

    /// <inheritdoc/>.
    public override string ToString()
    {
        var Result = new System.Text.StringBuilder();
        Result.Append(@"InvoiceJson").Append(" { ");
        // PrintMembers always returns true here, so the closing brace is always preceded by a
        // space, giving "InvoiceJson { ... }".
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }

        Result.Append('}');
        return Result.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The separator is written only when the base record printed something, so no leading
        // comma appears if JsonBase prints no members.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(@"Client_Key").Append(" = ");
        // Casting to object selects the Append(object) overload, which appends nothing for null,
        // so a missing string prints as an empty value after " = ".
        builder.Append((object?)Client_Key);
        builder.Append(", ");
        builder.Append(@"Number").Append(" = ");
        builder.Append((object?)Number);
        builder.Append(", ");
        builder.Append(@"Purchase_Order").Append(" = ");
        builder.Append((object?)Purchase_Order);
        builder.Append(", ");
        builder.Append(@"Amount").Append(" = ");
        builder.Append(Amount.ToString());
        builder.Append(", ");
        builder.Append(@"Due_Amount").Append(" = ");
        builder.Append(Due_Amount.ToString());
        builder.Append(", ");
        builder.Append(@"Tax").Append(" = ");
        // Calling ToString on a nullable decimal yields an empty string when it has no value, so
        // an absent tax prints the same way as a null string field.
        builder.Append(Tax.ToString());
        builder.Append(", ");
        builder.Append(@"Tax_Amount").Append(" = ");
        builder.Append(Tax_Amount.ToString());
        builder.Append(", ");
        builder.Append(@"Tax2").Append(" = ");
        builder.Append(Tax2.ToString());
        builder.Append(", ");
        builder.Append(@"Tax2_Amount").Append(" = ");
        builder.Append(Tax2_Amount.ToString());
        builder.Append(", ");
        builder.Append(@"Discount").Append(" = ");
        builder.Append(Discount.ToString());
        builder.Append(", ");
        builder.Append(@"Discount_Amount").Append(" = ");
        builder.Append(Discount_Amount.ToString());
        builder.Append(", ");
        builder.Append(@"Subject").Append(" = ");
        builder.Append((object?)Subject);
        builder.Append(", ");
        builder.Append(@"Notes").Append(" = ");
        builder.Append((object?)Notes);
        builder.Append(", ");
        builder.Append(@"State").Append(" = ");
        builder.Append(State.ToString());
        builder.Append(", ");
        builder.Append(@"Period_Start").Append(" = ");
        builder.Append(Period_Start.ToString());
        builder.Append(", ");
        builder.Append(@"Period_End").Append(" = ");
        builder.Append(Period_End.ToString());
        builder.Append(", ");
        builder.Append(@"Issue_Date").Append(" = ");
        builder.Append(Issue_Date.ToString());
        builder.Append(", ");
        builder.Append(@"Due_Date").Append(" = ");
        builder.Append(Due_Date.ToString());
        builder.Append(", ");
        builder.Append(@"Payment_Term").Append(" = ");
        builder.Append((object?)Payment_Term);
        builder.Append(", ");
        builder.Append(@"Sent_At").Append(" = ");
        builder.Append(Sent_At.ToString());
        builder.Append(", ");
        builder.Append(@"Paid_At").Append(" = ");
        builder.Append(Paid_At.ToString());
        builder.Append(", ");
        builder.Append(@"Paid_Date").Append(" = ");
        builder.Append(Paid_Date.ToString());
        builder.Append(", ");
        builder.Append(@"Closed_At").Append(" = ");
        builder.Append(Closed_At.ToString());
        builder.Append(", ");
        builder.Append(@"Currency").Append(" = ");
        builder.Append((object?)Currency);
        builder.Append(", ");
        builder.Append(@"Client").Append(" = ");
        builder.Append((object?)Client);
        builder.Append(", ");
        builder.Append(@"Line_Items").Append(" = ");
        // A nullable ImmutableArray prints empty when null, but when present it prints the
        // struct's own ToString rather than the items, so line items are not listed in the text.
        builder.Append(Line_Items.ToString());
        // Returning true tells the caller and any derived record that members were written and a
        // separator is needed.
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // The hash starts from the base record's hash, so two invoices with equal fields but
        // unequal base data still tend to hash apart, matching Equals.
        var Result = base.GetHashCode();
        // Each step multiplies the running hash by a fixed odd constant and adds the next field's
        // hash; int arithmetic wraps on overflow rather than throwing, unless the project enables
        // checked arithmetic. The order of fields matters: swapping two lines changes every hash
        // value.
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(this.Client_Key);
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(this.Number);
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(this.Purchase_Order);
        Result = (Result * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(this.Amount);
        Result = (Result * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(this.Due_Amount);
        Result = (Result * -1521134295) + EqualityComparer<decimal?>.Default.GetHashCode(this.Tax);
        Result = (Result * -1521134295) + EqualityComparer<decimal?>.Default.GetHashCode(this.Tax_Amount);
        Result = (Result * -1521134295) + EqualityComparer<decimal?>.Default.GetHashCode(this.Tax2);
        Result = (Result * -1521134295) + EqualityComparer<decimal?>.Default.GetHashCode(this.Tax2_Amount);
        Result = (Result * -1521134295) + EqualityComparer<decimal?>.Default.GetHashCode(this.Discount);
        Result = (Result * -1521134295) + EqualityComparer<decimal?>.Default.GetHashCode(this.Discount_Amount);
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(this.Subject);
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(this.Notes);
        Result = (Result * -1521134295) + EqualityComparer<InvoiceJsonState>.Default.GetHashCode(this.State);
        Result = (Result * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Period_Start);
        Result = (Result * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Period_End);
        Result = (Result * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Issue_Date);
        Result = (Result * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Due_Date);
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(this.Payment_Term);
        Result = (Result * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Sent_At);
        Result = (Result * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Paid_At);
        Result = (Result * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Paid_Date);
        Result = (Result * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(this.Closed_At);
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(this.Currency);
        Result = (Result * -1521134295) + EqualityComparer<IdReference<CompanyJson>?>.Default.GetHashCode(this.Client);
        // ImmutableArray compares by reference to its underlying array, so two invoices with equal
        // but separately built line-item arrays hash, and compare, as different.
        Result = (Result * -1521134295) + EqualityComparer<ImmutableArray<InvoiceItemJson>?>.Default.GetHashCode(this.Line_Items);
        return Result;
    }

    /// <inheritdoc/>
    public virtual bool Equals(InvoiceJson? other)
        => ((object)this == other) || (base.Equals(other) && EqualityComparer<string?>.Default.Equals(this.Client_Key, other!.Client_Key) && EqualityComparer<string?>.Default.Equals(this.Number, other.Number) && EqualityComparer<string?>.Default.Equals(this.Purchase_Order, other.Purchase_Order) && EqualityComparer<decimal>.Default.Equals(this.Amount, other.Amount) && EqualityComparer<decimal>.Default.Equals(this.Due_Amount, other.Due_Amount) && EqualityComparer<decimal?>.Default.Equals(this.Tax, other.Tax) && EqualityComparer<decimal?>.Default.Equals(this.Tax_Amount, other.Tax_Amount) && EqualityComparer<decimal?>.Default.Equals(this.Tax2, other.Tax2) && EqualityComparer<decimal?>.Default.Equals(this.Tax2_Amount, other.Tax2_Amount) && EqualityComparer<decimal?>.Default.Equals(this.Discount, other.Discount) && EqualityComparer<decimal?>.Default.Equals(this.Discount_Amount, other.Discount_Amount) && EqualityComparer<string?>.Default.Equals(this.Subject, other.Subject) && EqualityComparer<string?>.Default.Equals(this.Notes, other.Notes) && EqualityComparer<InvoiceJsonState>.Default.Equals(this.State, other.State) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Period_Start, other.Period_Start) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Period_End, other.Period_End) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Issue_Date, other.Issue_Date) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Due_Date, other.Due_Date) && EqualityComparer<string?>.Default.Equals(this.Payment_Term, other.Payment_Term) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Sent_At, other.Sent_At) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Paid_At, other.Paid_At) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Paid_Date, other.Paid_Date) && EqualityComparer<DateTimeOffset?>.Default.Equals(this.Closed_At, other.Closed_At) && EqualityComparer<string?>.Default.Equals(this.Currency, other.Currency) && EqualityComparer<IdReference<CompanyJson>?>.Default.Equals(this.Client, other.Client) && EqualityComparer<ImmutableArray<InvoiceItemJson>?>.Default.Equals(this.Line_Items, other.Line_Items));
}
