/*
 * Builds the outgoing content for a vendor request by holding thirty-three optional fields and
 * turning them into a dynamic object. The constructor first gives every backing field a fresh
 * Optional wrapper. A caller then sets the values it needs through init-only properties.
 * GetNextContent, which overrides a member of RequestBase, passes each field with a literal key
 * name through a chain of extension helpers on an ExpandoObject and returns the result. The helper
 * used for each field depends on the kind of value, such as reference ids, email, phone numbers, a
 * nested address or a web address.
 */
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Quickbooks;

/// <summary>
/// As a record, an instance can be copied with a with expression that changes one or more init
/// properties. The copy keeps every other field, because the init accessors write straight into the
/// backing fields and nothing else is computed.
/// </summary>
public record VendorRequest : RequestBase, IRequest<VendorJson>{
    /// <summary>
    /// Every property below uses the same pattern: an explicit readonly backing field whose only
    /// writers are this init accessor and the constructor. This fixes each value once object
    /// initialization ends, and GetNextContent reads the values through the public getters.
    /// </summary>
    private readonly Optional<string> syncToken;
    public Optional<string> SyncToken { get => this.syncToken; init => this.syncToken = value; }

    private readonly Optional<string> apAccountId;
    public Optional<string> ApAccountId { get => this.apAccountId; init => this.apAccountId = value; }

    private readonly Optional<string> currencyId;
    public Optional<string> CurrencyId { get => this.currencyId; init => this.currencyId = value; }

    private readonly Optional<string> termId;
    public Optional<string> TermId { get => this.termId; init => this.termId = value; }

    private readonly Optional<string> nameDisplay;
    public Optional<string> Name_Display { get => this.nameDisplay; init => this.nameDisplay = value; }

    private readonly Optional<string> nameTitle;
    public Optional<string> Name_Title { get => this.nameTitle; init => this.nameTitle = value; }

    private readonly Optional<string> nameFirst;
    public Optional<string> Name_First { get => this.nameFirst; init => this.nameFirst = value; }

    private readonly Optional<string> nameMiddle;
    public Optional<string> Name_Middle { get => this.nameMiddle; init => this.nameMiddle = value; }

    private readonly Optional<string> nameLast;
    public Optional<string> Name_Last { get => this.nameLast; init => this.nameLast = value; }

    private readonly Optional<string> nameSuffix;
    public Optional<string> Name_Suffix { get => this.nameSuffix; init => this.nameSuffix = value; }

    private readonly Optional<string> nameCompany;
    public Optional<string> Name_Company { get => this.nameCompany; init => this.nameCompany = value; }

    private readonly Optional<string> nameOnCheck;
    public Optional<string> Name_OnCheck { get => this.nameOnCheck; init => this.nameOnCheck = value; }

    private readonly Optional<string> notes;
    public Optional<string> Notes { get => this.notes; init => this.notes = value; }

    private readonly Optional<string> emailPrimary;
    public Optional<string> Email_Primary { get => this.emailPrimary; init => this.emailPrimary = value; }

    private readonly Optional<string> phonePrimary;
    public Optional<string> Phone_Primary { get => this.phonePrimary; init => this.phonePrimary = value; }

    private readonly Optional<string> phoneSecondary;
    public Optional<string> Phone_Secondary { get => this.phoneSecondary; init => this.phoneSecondary = value; }

    private readonly Optional<string> phoneFax;
    public Optional<string> Phone_Fax { get => this.phoneFax; init => this.phoneFax = value; }

    private readonly Optional<string> phoneMobile;
    public Optional<string> Phone_Mobile { get => this.phoneMobile; init => this.phoneMobile = value; }

    /// <summary>
    /// The only field whose value is a nested request type rather than a scalar. GetNextContent
    /// hands it to AddCommand instead of AddProperty.
    /// </summary>
    private readonly Optional<PostalAddressRequest> addressBilling;
    public Optional<PostalAddressRequest> Address_Billing { get => this.addressBilling; init => this.addressBilling = value; }

    private readonly Optional<string> webAddress;
    public Optional<string> WebAddress { get => this.webAddress; init => this.webAddress = value; }

    /// <summary>
    /// The four flags are plain Optional&lt;bool&gt;, so a value that has been set is either true
    /// or false, never null.
    /// </summary>
    private readonly Optional<bool> is1099;
    public Optional<bool> Is1099 { get => this.is1099; init => this.is1099 = value; }

    private readonly Optional<bool> isActive;
    public Optional<bool> IsActive { get => this.isActive; init => this.isActive = value; }

    private readonly Optional<bool> isT4AEligible;
    public Optional<bool> IsT4AEligible { get => this.isT4AEligible; init => this.isT4AEligible = value; }

    private readonly Optional<bool> isT5018Eligible;
    public Optional<bool> IsT5018Eligible { get => this.isT5018Eligible; init => this.isT5018Eligible = value; }

    /// <summary>
    /// The inner decimal? lets a value that has been set still be null. Balance below wraps a
    /// non-nullable decimal, so it cannot hold null.
    /// </summary>
    private readonly Optional<decimal?> rateCost;
    public Optional<decimal?> Rate_Cost { get => this.rateCost; init => this.rateCost = value; }

    private readonly Optional<decimal?> rateBill;
    public Optional<decimal?> Rate_Bill { get => this.rateBill; init => this.rateBill = value; }

    private readonly Optional<string> identifierAccount;
    public Optional<string> Identifier_Account { get => this.identifierAccount; init => this.identifierAccount = value; }

    private readonly Optional<string> identifierBusiness;
    public Optional<string> Identifier_Business { get => this.identifierBusiness; init => this.identifierBusiness = value; }

    private readonly Optional<string> identifierTaxPrimary;
    public Optional<string> Identifier_Tax_Primary { get => this.identifierTaxPrimary; init => this.identifierTaxPrimary = value; }

    private readonly Optional<string> gstin;
    public Optional<string> GSTIN { get => this.gstin; init => this.gstin = value; }

    /// <summary>
    /// Passed to AddProperty near the end of the chain, after GSTRegistrationType, rather than in
    /// declaration order.
    /// </summary>
    private readonly Optional<decimal> balance;
    public Optional<decimal> Balance { get => this.balance; init => this.balance = value; }

    private readonly Optional<string> source;
    public Optional<string> Source { get => this.source; init => this.source = value; }

    private readonly Optional<string> gstRegistrationType;
    public Optional<string> GSTRegistrationType { get => this.gstRegistrationType; init => this.gstRegistrationType = value; }

    /// <summary>
    /// Each helper's return value is the receiver of the next call, so every helper in the chain
    /// must return an object that accepts the next one. The final result is returned boxed as
    /// object. Keys are string literals that match the property names, so renaming a property does
    /// not change its key. A new field needs its own call here to reach the content. SyncToken goes
    /// through AddProperty, while the three id fields that follow go through AddRef.
    /// </summary>
    protected override object GetNextContent() => new ExpandoObject()
        .AddProperty(this.SyncToken, "SyncToken")
        .AddRef(this.ApAccountId, "ApAccountId")
        .AddRef(this.CurrencyId, "CurrencyId")
        .AddRef(this.TermId, "TermId")
        .AddProperty(this.Name_Display, "Name_Display")
        .AddProperty(this.Name_Title, "Name_Title")
        .AddProperty(this.Name_First, "Name_First")
        .AddProperty(this.Name_Middle, "Name_Middle")
        .AddProperty(this.Name_Last, "Name_Last")
        .AddProperty(this.Name_Suffix, "Name_Suffix")
        .AddProperty(this.Name_Company, "Name_Company")
        .AddProperty(this.Name_OnCheck, "Name_OnCheck")
        .AddProperty(this.Notes, "Notes")
        .AddEmail(this.Email_Primary, "Email_Primary")
        .AddPhone(this.Phone_Primary, "Phone_Primary")
        .AddPhone(this.Phone_Secondary, "Phone_Secondary")
        .AddPhone(this.Phone_Fax, "Phone_Fax")
        .AddPhone(this.Phone_Mobile, "Phone_Mobile")
        .AddCommand(this.Address_Billing, "Address_Billing")
        .AddUri(this.WebAddress, "WebAddress")
        .AddProperty(this.Is1099, "Is1099")
        .AddProperty(this.IsActive, "IsActive")
        .AddProperty(this.IsT4AEligible, "IsT4AEligible")
        .AddProperty(this.IsT5018Eligible, "IsT5018Eligible")
        .AddProperty(this.Rate_Cost, "Rate_Cost")
        .AddProperty(this.Rate_Bill, "Rate_Bill")
        .AddProperty(this.Identifier_Account, "Identifier_Account")
        .AddProperty(this.Identifier_Business, "Identifier_Business")
        .AddProperty(this.Identifier_Tax_Primary, "Identifier_Tax_Primary")
        .AddProperty(this.GSTIN, "GSTIN")
        .AddProperty(this.GSTRegistrationType, "GSTRegistrationType")
        .AddProperty(this.Balance, "Balance")
        .AddProperty(this.Source, "Source")
        ;

    /// <summary>Initializes a new instance of <see cref="VendorRequest" />.</summary>
    public VendorRequest()
    {
        // The constructor body runs before any object initializer. So for new VendorRequest {
        // Notes = x }, all thirty-three fields are set here first, and then only notes is replaced
        // with x. No field is left at its default value when GetNextContent reads it.
        this.syncToken = new Optional<string>();
        this.apAccountId = new Optional<string>();
        this.currencyId = new Optional<string>();
        this.termId = new Optional<string>();
        this.nameDisplay = new Optional<string>();
        this.nameTitle = new Optional<string>();
        this.nameFirst = new Optional<string>();
        this.nameMiddle = new Optional<string>();
        this.nameLast = new Optional<string>();
        this.nameSuffix = new Optional<string>();
        this.nameCompany = new Optional<string>();
        this.nameOnCheck = new Optional<string>();
        this.notes = new Optional<string>();
        // The email, the four phone fields and webAddress are stored as plain strings. Any email,
        // phone or web address handling happens only in the AddEmail, AddPhone and AddUri calls in
        // GetNextContent.
        this.emailPrimary = new Optional<string>();
        this.phonePrimary = new Optional<string>();
        this.phoneSecondary = new Optional<string>();
        this.phoneFax = new Optional<string>();
        this.phoneMobile = new Optional<string>();
        // Starts as an empty Optional of PostalAddressRequest, not a PostalAddressRequest
        // instance. A nested address exists only when a caller supplies one.
        this.addressBilling = new Optional<PostalAddressRequest>();
        this.webAddress = new Optional<string>();
        this.is1099 = new Optional<bool>();
        this.isActive = new Optional<bool>();
        this.isT4AEligible = new Optional<bool>();
        this.isT5018Eligible = new Optional<bool>();
        // These two start as empty wrappers. This is different from a set value of null, which the
        // decimal? type argument allows.
        this.rateCost = new Optional<decimal?>();
        this.rateBill = new Optional<decimal?>();
        this.identifierAccount = new Optional<string>();
        this.identifierBusiness = new Optional<string>();
        this.identifierTaxPrimary = new Optional<string>();
        this.gstin = new Optional<string>();
        // Matches the Optional<decimal> type of Balance. Changing the type of a property means
        // changing the matching line here as well.
        this.balance = new Optional<decimal>();
        this.source = new Optional<string>();
        this.gstRegistrationType = new Optional<string>();
    }
}
