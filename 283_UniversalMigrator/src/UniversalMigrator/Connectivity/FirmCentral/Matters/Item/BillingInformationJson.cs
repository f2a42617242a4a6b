/*
 * Holds a matter's billing details as an immutable record. Each property is init-only and backed
 * by a readonly field, so values can be set only in an object initializer or a with expression and
 * stay fixed afterwards. The type derives from JsonBase and adds the matter and lead attorney to
 * the debugger display it builds. The constructor starts the two list properties as empty lists
 * rather than null.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Item;

public record BillingInformationJson : JsonBase
{
    public string? MatterId { get { return matterId; } init { matterId = value; } }

    public string? BillingContactId { get { return billingContactId; } init { billingContactId = value; } }

    /// <summary>
    /// Typed as object, so this property and the other object-typed ones accept a value of any
    /// type; code that reads them has to check the runtime type before using the value.
    /// </summary>
    public object? BillingContactName { get { return billingContactName; } init { billingContactName = value; } }

    public object? IsClientGroup { get { return isClientGroup; } init { isClientGroup = value; } }

    public string? LeadAttorney { get { return leadAttorney; } init { leadAttorney = value; } }

    public object? InvoiceTemplate { get { return invoiceTemplate; } init { invoiceTemplate = value; } }

    public string? InvoiceTemplateName { get { return invoiceTemplateName; } init { invoiceTemplateName = value; } }

    /// <summary>
    /// A nullable bool has three states, so null here and on the other bool? properties is distinct
    /// from false: it means no value was set.
    /// </summary>
    public bool? PreventFinanceCharges { get { return preventFinanceCharges; } init { preventFinanceCharges = value; } }

    public string? InvoiceFolderId { get { return invoiceFolderId; } init { invoiceFolderId = value; } }

    public bool? IsPaperBasedInvoiceDeliverySelected { get { return isPaperBasedInvoiceDeliverySelected; } init { isPaperBasedInvoiceDeliverySelected = value; } }

    public bool? IsEmailBasedInvoiceDeliverySelected { get { return isEmailBasedInvoiceDeliverySelected; } init { isEmailBasedInvoiceDeliverySelected = value; } }

    public bool? IsEFileBasedInvoiceDeliverySelected { get { return isEFileBasedInvoiceDeliverySelected; } init { isEFileBasedInvoiceDeliverySelected = value; } }

    public object? EFileOptionType { get { return eFileOptionType; } init { eFileOptionType = value; } }

    public bool? IsTrustAccountAdded { get { return isTrustAccountAdded; } init { isTrustAccountAdded = value; } }

    public BillingTypeInformationJson? BillingTypeInformation { get { return billingTypeInformation; } init { billingTypeInformation = value; } }

    public AccountJson? TrustAccount { get { return trustAccount; } init { trustAccount = value; } }

    /// <summary>
    /// The constructor sets this to an empty list, but an initializer that sets it to null replaces
    /// that list, because object initializers run after the constructor body.
    /// </summary>
    public ImmutableList<AccountJson>? Accounts { get { return accounts; } init { accounts = value; } }

    public ImmutableList<object>? UserMatterRates { get { return userMatterRates; } init { userMatterRates = value; } }

    public ValidatorsJson? Validators { get { return validators; } init { validators = value; } }

    public bool? UseLedesFormatting { get { return useLedesFormatting; } init { useLedesFormatting = value; } }

    public string? LedesClientMatterId { get { return ledesClientMatterId; } init { ledesClientMatterId = value; } }

    public object? PaymentMethod { get { return paymentMethod; } init { paymentMethod = value; } }

    public object? ImportInvoiceDate { get { return importInvoiceDate; } init { importInvoiceDate = value; } }

    /// <summary>
    /// Held as text rather than as a number, so any parsing or arithmetic on the balance is left to
    /// the code that reads it.
    /// </summary>
    public string? ImportInvoiceBalance { get { return importInvoiceBalance; } init { importInvoiceBalance = value; } }

    public object? ImportInvoiceNumber { get { return importInvoiceNumber; } init { importInvoiceNumber = value; } }

    public string? SendBy { get { return sendBy; } init { sendBy = value; } }

    public object? InvoiceMessage { get { return invoiceMessage; } init { invoiceMessage = value; } }

    public bool? SendByOverridden { get { return sendByOverridden; } init { sendByOverridden = value; } }

    public string? AddressLine1 { get { return addressLine1; } init { addressLine1 = value; } }

    public string? AddressLine2 { get { return addressLine2; } init { addressLine2 = value; } }

    public string? AddressLine3 { get { return addressLine3; } init { addressLine3 = value; } }

    public string? City { get { return city; } init { city = value; } }

    public string? CountrySubdivisionId { get { return countrySubdivisionId; } init { countrySubdivisionId = value; } }

    public string? ZipCode { get { return zipCode; } init { zipCode = value; } }

    public string? CountryId { get { return countryId; } init { countryId = value; } }

    public string? County { get { return county; } init { county = value; } }

    public string? EmailAddress { get { return emailAddress; } init { emailAddress = value; } }

    public bool? UsePrimaryEmail { get { return usePrimaryEmail; } init { usePrimaryEmail = value; } }

    public bool? UsePrimaryAddress { get { return usePrimaryAddress; } init { usePrimaryAddress = value; } }

    /// <summary>
    /// Calls the base builder first and then chains on it, adding MatterId through the builder's Id
    /// member and LeadAttorney through its Data member, so the base part comes before these two
    /// values.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder( Builder).Id.Add( MatterId).Data.Add( LeadAttorney);

    /// <summary>
    /// These are the explicit backing fields for the properties above. Because they are readonly,
    /// they can be written only during construction, which includes the init accessors. The
    /// record's compiler-generated equality and with-copying operate on these fields.
    /// </summary>
    readonly string? matterId;
    readonly string? billingContactId;
    readonly object? billingContactName;
    readonly object? isClientGroup;
    readonly string? leadAttorney;
    readonly object? invoiceTemplate;
    readonly string? invoiceTemplateName;
    readonly bool? preventFinanceCharges;
    readonly string? invoiceFolderId;
    readonly bool? isPaperBasedInvoiceDeliverySelected;
    readonly bool? isEmailBasedInvoiceDeliverySelected;
    readonly bool? isEFileBasedInvoiceDeliverySelected;
    readonly object? eFileOptionType;
    readonly bool? isTrustAccountAdded;
    readonly BillingTypeInformationJson? billingTypeInformation;
    readonly AccountJson? trustAccount;
    readonly ImmutableList<AccountJson>? accounts;
    readonly ImmutableList<object>? userMatterRates;
    readonly ValidatorsJson? validators;
    readonly bool? useLedesFormatting;
    readonly string? ledesClientMatterId;
    readonly object? paymentMethod;
    readonly object? importInvoiceDate;
    readonly string? importInvoiceBalance;
    readonly object? importInvoiceNumber;
    readonly string? sendBy;
    readonly object? invoiceMessage;
    readonly bool? sendByOverridden;
    readonly string? addressLine1;
    readonly string? addressLine2;
    readonly string? addressLine3;
    readonly string? city;
    readonly string? countrySubdivisionId;
    readonly string? zipCode;
    readonly string? countryId;
    readonly string? county;
    readonly string? emailAddress;
    readonly bool? usePrimaryEmail;
    readonly bool? usePrimaryAddress;

    /// <summary>
    /// Example: new BillingInformationJson { MatterId = "m1" } gives Accounts and UserMatterRates
    /// with Count 0 and leaves every other property null. Callers can therefore enumerate both
    /// lists without a null check, unless an initializer set a list to null.
    /// </summary>
    public BillingInformationJson ()
    {
        accounts = ImmutableList.Create<AccountJson>();

        userMatterRates = ImmutableList.Create<object>();
    }
}
