/*
 * Turns a customer payload, held as a record of Optional-wrapped fields, into a dynamic object of
 * named members. Callers set only the fields they need through init accessors. GetNextContent then
 * chains one ExpandoObject extension helper per field and picks the helper by the field's kind:
 * plain value, reference id, email, phone, nested address or web address. Each field reaches its
 * helper paired with its own property name through nameof.
 */
using System;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Quickbooks;

/// <summary>
/// Implements IRequest with CustomerJson as its type argument and inherits RequestBase, whose
/// GetNextContent it overrides below.
/// </summary>
public record CustomerRequest : RequestBase, IRequest<CustomerJson>
{
  /// <summary>
  /// Passed to AddProperty rather than AddRef, so it takes the plain-value path even though it sits
  /// beside the id fields.
  /// </summary>
  public Optional<string?> SyncToken { get; init; }

  /// <summary>
  /// This field and the six id fields below it are each passed to AddRef.
  /// </summary>
  public Optional<string?> ArAccountId { get; init; }

  public Optional<string?> CurrencyId { get; init; }

  public Optional<string?> CustomerTypeId { get; init; }

  public Optional<string?> DefaultTaxCodeId { get; init; }

  public Optional<string?> ParentId { get; init; }

  public Optional<string?> PaymentMethodId { get; init; }

  public Optional<string?> SalesTermId { get; init; }

  public Optional<string?> Name_Display { get; init; }

  public Optional<string?> Name_Title { get; init; }

  public Optional<string?> Name_First { get; init; }

  public Optional<string?> Name_Middle { get; init; }

  public Optional<string?> Name_Last { get; init; }

  public Optional<string?> Name_Suffix { get; init; }

  public Optional<string?> Name_Company { get; init; }

  public Optional<string?> Name_OnCheck { get; init; }

  public Optional<string?> Notes { get; init; }

  public Optional<string?> Email_Primary { get; init; }

  public Optional<string?> Phone_Primary { get; init; }

  public Optional<string?> Phone_Secondary { get; init; }

  public Optional<string?> Phone_Fax { get; init; }

  public Optional<string?> Phone_Mobile { get; init; }

  /// <summary>
  /// Both address fields hold a nested PostalAddressRequest and are passed to AddCommand rather
  /// than AddProperty.
  /// </summary>
  public Optional<PostalAddressRequest?> Address_Billing { get; init; }

  public Optional<PostalAddressRequest?> Address_Shipping { get; init; }

  public Optional<string?> WebAddress { get; init; }

  /// <summary>
  /// The bool, decimal, DateTimeOffset and enum fields wrap non-nullable types, so unlike the
  /// string fields they can be set or left unset but never hold null.
  /// </summary>
  public Optional<bool> IsActive { get; init; }

  public Optional<bool> IsCompany { get; init; }

  public Optional<bool> IsJob { get; init; }

  public Optional<bool> IsProject { get; init; }

  public Optional<bool> IsTaxable { get; init; }

  public Optional<string?> Identifier_Business { get; init; }

  public Optional<string?> Identifier_Tax_Primary { get; init; }

  public Optional<string?> Identifier_Tax_Secondary { get; init; }

  public Optional<string?> ResaleNum { get; init; }

  public Optional<string?> PreferredDeliveryMethod { get; init; }

  public Optional<string?> GSTIN { get; init; }

  public Optional<bool> BillWithParent { get; init; }

  public Optional<decimal> Balance { get; init; }

  public Optional<DateTimeOffset> Balance_OpenDate { get; init; }

  public Optional<string?> Source { get; init; }

  public Optional<string?> GSTRegistrationType { get; init; }

  /// <summary>
  /// Handed to AddProperty with a NumericEnumConverter and an extra true argument; no other field
  /// is given a converter.
  /// </summary>
  public Optional<TaxExemptionReason> TaxExemptionReason { get; init; }
  /// <summary>
  /// Builds a new ExpandoObject on each call, so calls never share the returned object.
  /// </summary>
  protected override object GetNextContent()
  {
    // The member name passed with each field comes from nameof, so renaming a property changes the
    // name its helper receives and breaks anything that matches on the old name. The chain order
    // differs from declaration order, with GSTRegistrationType placed before BillWithParent.
    var value = new ExpandoObject()
      .AddProperty(SyncToken, nameof(SyncToken))
      .AddRef(ArAccountId, nameof(ArAccountId))
      .AddRef(CurrencyId, nameof(CurrencyId))
      .AddRef(CustomerTypeId, nameof(CustomerTypeId))
      .AddRef(DefaultTaxCodeId, nameof(DefaultTaxCodeId))
      .AddRef(ParentId, nameof(ParentId))
      .AddRef(PaymentMethodId, nameof(PaymentMethodId))
      .AddRef(SalesTermId, nameof(SalesTermId))
      .AddProperty(Name_Display, nameof(Name_Display))
      .AddProperty(Name_Title, nameof(Name_Title))
      .AddProperty(Name_First, nameof(Name_First))
      .AddProperty(Name_Middle, nameof(Name_Middle))
      .AddProperty(Name_Last, nameof(Name_Last))
      .AddProperty(Name_Suffix, nameof(Name_Suffix))
      .AddProperty(Name_Company, nameof(Name_Company))
      .AddProperty(Name_OnCheck, nameof(Name_OnCheck))
      .AddProperty(Notes, nameof(Notes))
      .AddEmail(Email_Primary, nameof(Email_Primary))
      .AddPhone(Phone_Primary, nameof(Phone_Primary))
      .AddPhone(Phone_Secondary, nameof(Phone_Secondary))
      .AddPhone(Phone_Fax, nameof(Phone_Fax))
      .AddPhone(Phone_Mobile, nameof(Phone_Mobile))
      .AddCommand(Address_Billing, nameof(Address_Billing))
      .AddCommand(Address_Shipping, nameof(Address_Shipping))
      .AddUri(WebAddress, nameof(WebAddress))
      .AddProperty(IsActive, nameof(IsActive))
      .AddProperty(IsCompany, nameof(IsCompany))
      .AddProperty(IsJob, nameof(IsJob))
      .AddProperty(IsProject, nameof(IsProject))
      .AddProperty(IsTaxable, nameof(IsTaxable))
      .AddProperty(Identifier_Business, nameof(Identifier_Business))
      .AddProperty(Identifier_Tax_Primary, nameof(Identifier_Tax_Primary))
      .AddProperty(Identifier_Tax_Secondary, nameof(Identifier_Tax_Secondary))
      .AddProperty(ResaleNum, nameof(ResaleNum))
      .AddProperty(PreferredDeliveryMethod, nameof(PreferredDeliveryMethod))
      .AddProperty(GSTIN, nameof(GSTIN))
      .AddProperty(GSTRegistrationType, nameof(GSTRegistrationType))
      .AddProperty(BillWithParent, nameof(BillWithParent))
      .AddProperty(Balance, nameof(Balance))
      .AddProperty(Balance_OpenDate, nameof(Balance_OpenDate))
      .AddProperty(Source, nameof(Source))
      .AddProperty(TaxExemptionReason, nameof(TaxExemptionReason), NumericEnumConverter<TaxExemptionReason>, true);
    // The expando is returned typed as object, which matches the base method's signature.
    return value;
  }
}
