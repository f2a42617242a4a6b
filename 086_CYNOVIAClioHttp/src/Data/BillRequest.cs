/*
 * Describes the editable fields of a bill as a request body. Each of the fifteen properties starts
 * as a new, empty Optional wrapper, and callers assign only the ones they want to change.
 * GetNextContent overrides RequestBase and chains every property onto one ExpandoObject through
 * the AddProperty and AddIdProperty extension methods, each under a lower-case key.
 */
using System.Dynamic;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data;

public class BillRequest : RequestBase 
{
  public Optional<Nullable<long>> Bill_Theme_Id { get; set; } = new();
  public Optional<Nullable<long>> Currency_Id { get; set; } = new();
  public Optional<Nullable<DateTimeOffset>> Due_At { get; set; } = new();
  public Optional<Nullable<DateTimeOffset>> Issued_At { get; set; } = new();
  public Optional<string?> Memo { get; set; } = new();
  public Optional<string?> Number { get; set; } = new();
  public Optional<string?> Purchase_Order { get; set; } = new();
  public Optional<Nullable<decimal>> Secondary_Tax_Rate { get; set; } = new();
  public Optional<BillState> State { get; set; } = new();
  public Optional<string?> Subject { get; set; } = new();
  public Optional<Nullable<decimal>> Tax_Rate { get; set; } = new();
  public Optional<Nullable<bool>> Use_Grace_Period { get; set; } = new();
  public Optional<DiscountType> Discount_Type { get; set; } = new();
  public Optional<Nullable<decimal>> Discount_Rate { get; set; } = new();
  public Optional<string?> Discount_Note { get; set; } = new();

  /// <summary>
  /// Builds the body from the fields that were set. Bill theme goes through
  /// AddIdProperty, while the others are written as plain values.
  /// </summary>
  protected override object GetNextContent() 
  {
    // Currency_Id goes through AddProperty under currency_id rather than as an id property. State
    // and Discount_Type, the two enum-typed fields, are the only entries that also pass
    // LowerStringValue and true to AddProperty. The three discount fields use dotted keys such as
    // discount.type, while every other key is a single name.
    return new ExpandoObject()
      .AddIdProperty( Bill_Theme_Id, "bill_theme" )
      .AddProperty( Currency_Id, "currency_id" )
      .AddProperty( Due_At, "due_at" )
      .AddProperty( Issued_At, "issued_at" )
      .AddProperty( Memo, "memo" )
      .AddProperty( Number, "number" )
      .AddProperty( Purchase_Order, "purchase_order" )
      .AddProperty( Secondary_Tax_Rate, "secondary_tax_rate" )
      .AddProperty( State, "state", LowerStringValue, true )
      .AddProperty( Subject, "subject" )
      .AddProperty( Tax_Rate, "tax_rate" )
      .AddProperty( Use_Grace_Period, "use_grace_period" )
      .AddProperty( Discount_Type, "discount.type", LowerStringValue, true )
      .AddProperty( Discount_Rate, "discount.rate" )
      .AddProperty( Discount_Note, "discount.note" );
  }
}
