using System.Dynamic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public partial record ArInvoiceRequestJson : BaseRequestJson
{
    // ── Foreign keys (opaque IDs we got from another endpoint) ─────

    /// <summary>
    /// Legacy id of the associated <c>MatterResponseJson</c>.
    /// </summary>
    public Optional<string> MatterId { get; init; }

    /// <summary>
    /// Legacy id of the associated <c>ClientResponseJson</c>.
    /// </summary>
    public Optional<string> ClientId { get; init; }

    // ── Timestamps ────────────────────────────────────────────────

    /// <summary>
    /// The date the invoice was issued — distinct from <c>Created_At</c> in the
    /// sense that invoices are usually issued some days or weeks after they're
    /// recorded in the source system. Source systems that don't distinguish
    /// these can leave this empty.
    /// </summary>
    public Optional<DateTimeOffset?> IssuedAt { get; init; }

    /// <summary>
    /// The date by which the client is expected to pay.
    /// </summary>
    public Optional<DateTimeOffset?> DueAt { get; init; }

    // ── Business info ─────────────────────────────────────────────

    /// <summary>
    /// Source-system reference code (work code, matter code, internal invoice
    /// number, etc.). Free-text — kept separate from <c>LegacyId</c> because
    /// source systems sometimes generate richer codes than the URL-safe ID.
    /// </summary>
    public Optional<string> ReferenceCode { get; init; }

    /// <summary>Long-form description / memo on the invoice.</summary>
    public Optional<string> Description { get; init; }

    // ── Money ─────────────────────────────────────────────────────

    /// <summary>
    /// Net amount of the invoice in source-system currency.
    /// </summary>
    public Optional<decimal> Amount { get; init; }

    /// <summary>
    /// Balance carried forward from the client's prior invoices. Common in
    /// firms that don't auto-merge — the client may owe both this and the
    /// current invoice at any time until the prior balance is settled.
    /// </summary>
    public Optional<decimal> PreviousBalance { get; init; }

    /// <summary>
    /// Total payments recorded against this invoice so far.
    /// </summary>
    public Optional<decimal> PaymentReceived { get; init; }

    /// <summary>
    /// Outstanding balance owed on this invoice.
    /// </summary>
    public Optional<decimal> TotalDue { get; init; }

    /// <summary>
    /// Invoice amount before any pro-bono markups. UTBMS-flavoured systems
    /// record this separately from <c>Amount</c> for accounting purposes;
    /// non-UTBMS systems can leave this empty.
    /// </summary>
    public Optional<decimal> GrossAmount { get; init; }

    /// <summary>
    /// Discount actually applied to the invoice (volume, courtesy, etc.).
    /// </summary>
    public Optional<decimal> DiscountAmount { get; init; }

    /// <summary>
    /// Builds this invoice's payload on top of the base audit fields, so the parent's keys always
    /// come first and a concrete type never re-adds them.
    /// </summary>
    protected override ExpandoObject GetNextContent()
    {
        // The null fallback keeps the chain working if a base ever returns no object; otherwise
        // the invoice fields would have nowhere to land.
        return (base.GetNextContent() ?? new ExpandoObject())
            .AddProperty(MatterId, nameof(MatterId))
            .AddProperty(ClientId, nameof(ClientId))
            .AddProperty(IssuedAt, nameof(IssuedAt), UtcDateTimeConverter, force: true)
            .AddProperty(DueAt, nameof(DueAt), UtcDateTimeConverter, force: true)
            .AddProperty(ReferenceCode, nameof(ReferenceCode))
            .AddProperty(Description, nameof(Description))
            .AddProperty(Amount, nameof(Amount))
            .AddProperty(PreviousBalance, nameof(PreviousBalance))
            .AddProperty(PaymentReceived, nameof(PaymentReceived))
            .AddProperty(TotalDue, nameof(TotalDue))
            .AddProperty(GrossAmount, nameof(GrossAmount))
            .AddProperty(DiscountAmount, nameof(DiscountAmount));
    }

    /// <summary>
    /// Replaces the record-generated text so the output lists base fields first, then invoice
    /// fields, in the same order as the payload.
    /// </summary>
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("ArInvoiceRequestJson { ");
        // PrintMembers here always returns true, so the trailing space before the closing brace is
        // always written.
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }

    /// <summary>
    /// Joins the parent's members with a comma only when the parent reported writing something, so
    /// the text never starts with a stray separator.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append($"{nameof(MatterId)} = "); builder.Append(MatterId);
        builder.Append($", {nameof(ClientId)} = "); builder.Append(ClientId);

        builder.Append($", {nameof(IssuedAt)} = "); builder.Append(IssuedAt);
        builder.Append($", {nameof(DueAt)} = "); builder.Append(DueAt);

        builder.Append($", {nameof(ReferenceCode)} = "); builder.Append(ReferenceCode);
        builder.Append($", {nameof(Description)} = "); builder.Append(Description);

        builder.Append($", {nameof(Amount)} = "); builder.Append(Amount);
        builder.Append($", {nameof(PreviousBalance)} = "); builder.Append(PreviousBalance);
        builder.Append($", {nameof(PaymentReceived)} = "); builder.Append(PaymentReceived);
        builder.Append($", {nameof(TotalDue)} = "); builder.Append(TotalDue);
        builder.Append($", {nameof(GrossAmount)} = "); builder.Append(GrossAmount);
        builder.Append($", {nameof(DiscountAmount)} = "); builder.Append(DiscountAmount);

        // Returning true tells a derived type that members were written and that it must add its
        // own separator first.
        return true;
    }
}
