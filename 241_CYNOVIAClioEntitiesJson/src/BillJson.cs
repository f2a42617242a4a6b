/*
 * BillJson is an immutable record holding one bill's fields, whose names follow the snake_case
 * JSON keys. It derives from JsonBase keyed by a long id. Links to other records are held as
 * IdReferenceJson values typed by their id and target record, not as nested full records. Besides
 * data it only formats itself: a debugger display chained onto the base one, and a ToString in the
 * usual record style.
 */
using System;
using System.Collections.Immutable;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

public record BillJson : JsonBase<long, BillJson> {
    /// <summary>
    /// The nullable wrapper lets a missing address list (null) be told apart from an empty one; the
    /// other nullable ImmutableArray properties below work the same way.
    /// </summary>
    public ImmutableArray<PostalAddressJson>? Client_Addresses     { get; init; }
    public string?                             Number              { get; init; }
    public DateTimeOffset?                     Issued_At           { get; init; }
    public DateTimeOffset?                     Due_At              { get; init; }
    /// <summary>
    /// Non-nullable amounts and flags keep 0 or false unless a value is set, so an absent field
    /// cannot be told apart from a real zero.
    /// </summary>
    public decimal                             Tax_Rate            { get; init; }
    public decimal                             Secondary_Tax_Rate  { get; init; }
    public string?                             Subject             { get; init; }
    public string?                             Purchase_Order      { get; init; }
    /// <summary>
    /// Type, State and Kind are value-typed, so an unset one holds the enum's zero value rather
    /// than null.
    /// </summary>
    public BillType                            Type                { get; init; }
    public string?                             Memo                { get; init; }
    public DateTimeOffset?                     Start_At            { get; init; }
    public DateTimeOffset?                     End_At              { get; init; }
    public decimal                             Balance             { get; init; }
    public BillState                           State               { get; init; }
    public BillKind                            Kind                { get; init; }
    public decimal                             Total               { get; init; }
    public decimal                             Paid                { get; init; }
    public DateTimeOffset?                     Paid_At             { get; init; }
    public decimal                             Pending             { get; init; }
    public decimal                             Due                 { get; init; }
    public decimal                             Credits_Issued      { get; init; }
    public bool                                Can_Update          { get; init; }
    public bool                                Shared              { get; init; }
    public DateTimeOffset?                     Last_Sent_At        { get; init; }
    public bool                                Discount_Services_Only { get; init; }
    public decimal                             Sub_Total           { get; init; }
    public decimal                             Tax_Sum             { get; init; }
    public decimal                             Secondary_Tax_Sum   { get; init; }
    public decimal                             Secondary_Taxable_Sub_Total { get; init; }
    /// <summary>
    /// The Services_ figures are nullable, unlike the bill-level sums above, so a bill can carry no
    /// service breakdown at all.
    /// </summary>
    public decimal?                            Services_Tax        { get; init; }
    public decimal?                            Services_Taxable_Sub_Total { get; init; }
    public decimal?                            Services_Secondary_Tax { get; init; }
    public decimal?                            Services_Secondary_Taxable_Sub_Total { get; init; }
    public decimal?                            Services_Sub_Total  { get; init; }
    public decimal                             Taxable_Sub_Total   { get; init; }
    public decimal                             Total_Tax           { get; init; }
    public ImmutableHashSet<BillState>         Available_State_Transitions { get; init; }
    public IdReferenceJson<long,      BillJson>?         Original_Bill               { get; init; }
    public IdReferenceJson<long,      UserJson>?         User                        { get; init; }
    public IdReferenceJson<long,      ContactJson>?      Client                      { get; init; }
    public IdReferenceJson<long,      GroupJson>?        Group                       { get; init; }
    public IdReferenceJson<long,      BankAccountJson>?  Destination_Account         { get; init; }
    public IdReferenceJson<long,      CurrencyJson>?     Currency                    { get; init; }
    /// <summary>
    /// The theme reference uses a nullable long id, so it can be present while naming no theme;
    /// every other reference here takes a plain long.
    /// </summary>
    public IdReferenceJson<long?,     BillThemeJson>?    Bill_Theme                  { get; init; }
    public DiscountJson?                                 Discount                    { get; init; }
    public BillJsonInterest?                             Interest                    { get; init; }
    public ImmutableArray<IdReferenceJson<long, MatterJson>>? Matters                  { get; init; }
    public ImmutableArray<MatterBalanceJson>?                 Matter_Totals            { get; init; }
    public BillingSettingJson?                           Billing_Setting             { get; init; }
    public BillJsonSplitInvoice?                         Split_Invoice               { get; init; }

    /// <summary>
    /// Extends the base display in a fixed order: Kind in the type part, then State and the bill
    /// number as prefixes, Subject as data and Total at the end. With Number "12" the prefix reads
    /// "Bill #12"; a null Number gives just "Bill #".
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type .Add(Kind)
            .Prefix.Add(State)
            .Prefix.Add($"Bill #{Number}")
            .Data  .Add(Subject)
            .Postfix.Add(Total);

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        // The name is fixed with nameof, so a record derived from this one still prints as
        // BillJson.
        builder.Append(nameof(BillJson));
        builder.Append(" { ");
        // PrintMembers returns true only when it wrote at least one member, so the space before
        // the brace is added just then: members give "BillJson { Number = 12, ... }", and none
        // give "BillJson { }".
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }
}
