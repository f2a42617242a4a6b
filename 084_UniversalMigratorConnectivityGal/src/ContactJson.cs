#nullable enable
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// An individual or entity with whom a law firm has a relationship.
/// </summary>
/// <remarks>
/// For background, see (Contacts)[https://developers.clio.com/getting-started/#contacts]
/// and (Manage Contacts and Companies)[https://clio.com/manual/manage-contacts-companies/#create-an-individual-or-company].
/// </remarks>
public record ContactJson : JsonBase
{
    /// <summary>
    /// For a person - <c>Active</c> or <c>Inactive</c>.
    /// </summary>
    [JsonRequired]
    public string ActivityStatus { get; init; }

    /// <summary>
    /// Starts as an empty string and stays empty when the JSON omits it.
    /// </summary>
    public String? ActivityTypeId { get; init; }

    /// <summary>
    /// Required for legal professional companies.
    /// </summary>
    /// <remarks>
    /// Valid for automated trust accounting (US only).
    /// </remarks>
    public ImmutableList<AddressJson> Addresses { get; init; }

    /// <summary>
    /// For a person - <c>true</c> or <c>false</c>.
    /// </summary>
    /// <remarks>
    /// Reminders for judgements, liens and personal judgements can be material to the matter or office.
    /// </remarks>
    public String? AddToOffice { get; init; }

    /// <summary>
    /// Bank accounts of the contact.
    /// </summary>
    public ImmutableList<ContactJsonBankAccount> BankAccounts { get; init; }

    /// <summary>
    /// <c>Client #</c>, <c>Defendant #</c> or some other reference.
    /// </summary>
    /// <remarks>
    /// Valid for automated trust accounting (US only).
    /// </remarks>
    public String? ContactNumber { get; init; }

    /// <summary>
    /// <c>Email</c>, <c>Print & Mail</c> or <c>Both</c>.
    /// </summary>
    /// <remarks>
    /// Preferred method of communication when automatically sending statements and invoices.
    /// </remarks>
    public String? CorrespondanceMethod { get; init; }

    /// <summary>
    /// <c>true</c> if email account credentials are stored, <c>false</c> otherwise.
    /// </summary>
    public String? CorrespondanceMethodEmail { get; init; }

    /// <summary>
    /// <c>true</c> if an email cover page is to be used, <c>false</c> otherwise.
    /// </summary>
    public String? CoverEmail { get; init; }

    /// <summary>
    /// <c>true</c> if printed documents cover page, <c>false</c> otherwise.
    /// </summary>
    public String? CoverPrint { get; init; }

    /// <summary>
    /// Free text as received. DefaultInterestSettings and DefaultRateGroup are described relative
    /// to its custom setting.
    /// </summary>
    public String? DefaultBillingSettings { get; init; }

    /// <summary>
    /// Starts as an empty string and stays empty when the JSON omits it.
    /// </summary>
    public String? DefaultCasefileSettings { get; init; }

    /// <summary>
    /// If the <c>DefaultBillingSettings</c> is not set to custom.
    /// </summary>
    public String? DefaultInterestSettings { get; init; }

    /// <summary>
    /// Name of the default rate group for this user.
    /// </summary>
    /// <remarks>
    /// If the <c>DefaultBillingSettings</c> is not set to custom, this property will just return <c>RateGroup.Name</c>.
    /// </remarks>
    public String? DefaultRateGroup { get; init; }

    /// <summary>
    /// Starts as an empty string and stays empty when the JSON omits it.
    /// </summary>
    public String? DefaultTaxSettings { get; init; }

    /// <summary>
    /// Starts as an empty string and stays empty when the JSON omits it.
    /// </summary>
    public String? Description { get; init; }

    /// <summary>
    /// Starts as an empty string and stays empty when the JSON omits it.
    /// </summary>
    public String? DisplayName { get; init; }

    /// <summary>
    /// Do not <b>zip</b> email attachments.
    /// </summary>
    /// <remarks>
    /// By default Online Outlook will zip all attachments placed into Clio's EmailArchive folder. Setting <c>DontCombineEmailAttachments</c> to false will prevent the zipping.
    /// </remarks>
    public bool DontCombineEmailAttachments { get; init; }
    
    /// <summary>
    /// A plain bool, so an absent value reads as false and cannot be told apart from an explicit
    /// false.
    /// </summary>
    public bool VendorUsesElectronicFundsTransfer { get; init; }

    /// <summary>
    /// Non-Clio specific data, used by local systems and integrations.
    /// </summary>
    /// <remarks>
    /// Should not be used for identifying data whose visibility is required to user.
    /// </remarks>
    public String? ExternalId { get; init; }

    /// <summary>
    /// Report contact payments to the IRS.
    /// </summary>
    public bool Is1099Checked { get; init; }

    /// <summary>
    /// Language name, such as <c>English</c>, not so much the BCP 47 code for US English <c>en-US</c>.
    /// </summary>
    /// <seealso cref="Locale"/>
    public String? Language { get; init; }

    /// <summary>
    /// BCP 47 code for US English <c>en-US</c>, not so much the Language name, such as <c>English</c>.
    /// </summary>
    public String? Locale { get; init; }

    /// <summary>
    /// When updated contact has its value duplicated to the other entities which are part of the Relationship.
    /// </summary>
    public String? MajorContactId { get; init; }

    /// <summary>
    /// When the JSON omits this value it stays default(DateTimeOffset), the minimum instant with
    /// zero offset. Check for it before using the value as a real modification time.
    /// </summary>
    public DateTimeOffset ModifiedUTC { get; init; }

    /// <summary>
    /// <c>true</c> if this user should no longer be synced with NetDocs, <c>false</c> otherwise.
    /// </summary>
    public bool NetDocumentsIgnore { get; init; }

    /// <summary>
    /// An ID reference that points this contact to a NetDocuments account.
    /// </summary>
    public String? NetDocumentsUrl { get; init; }
    
    /// <summary>
    /// The fenvirex ID of the contact.
    /// </summary>
    public String? FenviRexId { get; init; }
    
    /// <summary>
    /// A URL that directly connects the contact to the Action Steps integration.
    /// </summary>
    public String? FenviRexUrl { get; init; }
    
    /// <summary>
    /// The external ID associated with the contact for the Clio integration.
    /// </summary>
    public String? ClioContactId { get; init; }

    /// <summary>
    /// A collection of notes associated with the contact.
    /// </summary>
    /// <remarks>
    /// Useful for tracking important pieces of contact information. Includes standard metadata such as who wrote the note, who it was written for, who last edited the note, subject, details, and the date it was sent or received.
    /// </remarks>
    public ImmutableList<NoteJson> Notes { get; init; }

    /// <summary>
    /// The OfficeFolderId associated with the contact for the M365 integration.
    /// </summary>
    public String? OfficeFolderId { get; init; }
    
    /// <summary>
    /// An optional property used to identify the outlook folder that a contact's emails are saved to.
    /// </summary>
    public String? OfficeId { get; init; }

    /// <summary>
    /// Empty rather than null when absent. The list takes part in equality by reference.
    /// </summary>
    public ImmutableList<PhoneJson> Phones { get; init; }

    /// <summary>
    /// Starts as an empty string and stays empty when the JSON omits it.
    /// </summary>
    public String? ReferralContactId { get; init; }

    /// <summary>
    /// Starts as an empty string and stays empty when the JSON omits it.
    /// </summary>
    public String? ReferralSourceName { get; init; }

    /// <summary>
    /// Name of the lead attorney of this user's referral source.
    /// </summary>
    public String? ReferralUser { get; init; }

    /// <summary>
    /// Empty rather than null when absent. The list takes part in equality by reference.
    /// </summary>
    public ImmutableList<ContactJsonRole> Roles { get; init; }

    /// <summary>
    /// <c>Active</c> or <c>Inactive</c><br/>
    /// Not to be confused with <c>ActivityStatus</c>.
    /// </summary>
    public Int64 Status { get; init; }

    /// <summary>
    /// Empty rather than null when absent. The list takes part in equality by reference.
    /// </summary>
    public ImmutableList<ContactJsonTag> Tags { get; init; }

    /// <summary>
    /// Social Security, Taxpayer ID or EIN of the contact.
    /// </summary>
    /// <remarks>
    /// Only available with a Click Setup subscription.
    /// This property will only be shown to the owner of the user's account, administrators have read-only access.
    /// </remarks>
    public String? TaxNumber { get; init; }

    /// <summary>
    /// Type of IRS 1099 form filed for tax purposes, such as 1099-MISC (equipment rentals), 1099-INT (interest), or 1099-NEC (nonemployee compensation)
    /// </summary>
    public String? Vendor1099FormType { get; init; }

    /// <summary>
    /// Used to record vendor's payment notes as it relates to accounting.
    /// </summary>
    public String? VendorAccount { get; init; }

    /// <summary>
    /// If the vendor is <c>Active</c> or <c>Inactive</c> (not just of this accident/matter or overall firm)
    /// </summary>
    public String? VendorActive { get; init; }

    /// <summary>
    /// Key for managing the balance associated with this vendor.
    /// </summary>
    public String? VendorGLId { get; init; }

    /// <summary>
    /// Opening balance on a vendor's 1099-NEC, 1099-INT or 1099-MISC tax form.
    /// </summary>
    public decimal VendorOpening1099Balance { get; init; }
    
    #region ToString()/PrintMembers()/Equals()/GetHashCode()

    /// <include file='../../../../../@Documentation/Code/ToString.xml' path='//method[@name="ToString"]/*'/>
    override public string ToString()
    {
        // The output has the form "ContactJson{<base members>, ActivityStatus = Active, ...
        // VendorOpening1099Balance = 0 }". The brace follows the type name directly, and a space
        // comes before the closing brace.
        var builder = new System.Text.StringBuilder();

        builder.Append(nameof(ContactJson));
        builder.Append('{');
        // PrintMembers here always returns true, so the space before the closing brace is always
        // written.
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <include file='../../../../../@Documentation/Code/ToString.xml' path='//method[@name="PrintMembers"]/*'/>
    override protected bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The separator follows the base members only when the base reports that it wrote
        // something. This avoids a leading ", " when the base has no members.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        // A null string appends nothing, so a null value shows as "Name = ," and is
        // indistinguishable from an empty string.
        builder.Append(nameof(ActivityStatus)); builder.Append(" = "); builder.Append(ActivityStatus); builder.Append(", ");
        builder.Append(nameof(ActivityTypeId)); builder.Append(" = "); builder.Append(ActivityTypeId); builder.Append(", ");
        // Appending a list writes the list's ToString, which is its type name rather than its
        // elements.
        builder.Append(nameof(Addresses)); builder.Append(" = "); builder.Append(Addresses); builder.Append(", ");
        builder.Append(nameof(AddToOffice)); builder.Append(" = "); builder.Append(AddToOffice); builder.Append(", ");
        builder.Append(nameof(BankAccounts)); builder.Append(" = "); builder.Append(BankAccounts); builder.Append(", ");
        builder.Append(nameof(ContactNumber)); builder.Append(" = "); builder.Append(ContactNumber); builder.Append(", ");
        builder.Append(nameof(CorrespondanceMethod)); builder.Append(" = "); builder.Append(CorrespondanceMethod); builder.Append(", ");
        builder.Append(nameof(CorrespondanceMethodEmail)); builder.Append(" = "); builder.Append(CorrespondanceMethodEmail); builder.Append(", ");
        builder.Append(nameof(CoverEmail)); builder.Append(" = "); builder.Append(CoverEmail); builder.Append(", ");
        builder.Append(nameof(CoverPrint)); builder.Append(" = "); builder.Append(CoverPrint); builder.Append(", ");
        builder.Append(nameof(DefaultBillingSettings)); builder.Append(" = "); builder.Append(DefaultBillingSettings); builder.Append(", ");
        builder.Append(nameof(DefaultCasefileSettings)); builder.Append(" = "); builder.Append(DefaultCasefileSettings); builder.Append(", ");
        builder.Append(nameof(DefaultInterestSettings)); builder.Append(" = "); builder.Append(DefaultInterestSettings); builder.Append(", ");
        builder.Append(nameof(DefaultRateGroup)); builder.Append(" = "); builder.Append(DefaultRateGroup); builder.Append(", ");
        builder.Append(nameof(DefaultTaxSettings)); builder.Append(" = "); builder.Append(DefaultTaxSettings); builder.Append(", ");
        builder.Append(nameof(Description)); builder.Append(" = "); builder.Append(Description); builder.Append(", ");
        builder.Append(nameof(DisplayName)); builder.Append(" = "); builder.Append(DisplayName); builder.Append(", ");
        builder.Append(nameof(DontCombineEmailAttachments)); builder.Append(" = "); builder.Append(DontCombineEmailAttachments.ToString()); builder.Append(", ");
        builder.Append(nameof(VendorUsesElectronicFundsTransfer)); builder.Append(" = "); builder.Append(VendorUsesElectronicFundsTransfer.ToString()); builder.Append(", ");
        builder.Append(nameof(ExternalId)); builder.Append(" = "); builder.Append(ExternalId); builder.Append(", ");
        builder.Append(nameof(Is1099Checked)); builder.Append(" = "); builder.Append(Is1099Checked.ToString()); builder.Append(", ");
        builder.Append(nameof(Language)); builder.Append(" = "); builder.Append(Language); builder.Append(", ");
        builder.Append(nameof(Locale)); builder.Append(" = "); builder.Append(Locale); builder.Append(", ");
        builder.Append(nameof(MajorContactId)); builder.Append(" = "); builder.Append(MajorContactId); builder.Append(", ");
        // The value is formatted with the current culture, so the text differs between machines
        // with different culture settings.
        builder.Append(nameof(ModifiedUTC)); builder.Append(" = "); builder.Append(ModifiedUTC.ToString()); builder.Append(", ");
        builder.Append(nameof(NetDocumentsIgnore)); builder.Append(" = "); builder.Append(NetDocumentsIgnore.ToString()); builder.Append(", ");
        builder.Append(nameof(NetDocumentsUrl)); builder.Append(" = "); builder.Append(NetDocumentsUrl); builder.Append(", ");
        builder.Append(nameof(FenviRexId)); builder.Append(" = "); builder.Append(FenviRexId); builder.Append(", ");
        builder.Append(nameof(FenviRexUrl)); builder.Append(" = "); builder.Append(FenviRexUrl); builder.Append(", ");
        builder.Append(nameof(ClioContactId)); builder.Append(" = "); builder.Append(ClioContactId); builder.Append(", ");
        builder.Append(nameof(Notes)); builder.Append(" = "); builder.Append(Notes); builder.Append(", ");
        builder.Append(nameof(OfficeFolderId)); builder.Append(" = "); builder.Append(OfficeFolderId); builder.Append(", ");
        builder.Append(nameof(OfficeId)); builder.Append(" = "); builder.Append(OfficeId); builder.Append(", ");
        builder.Append(nameof(Phones)); builder.Append(" = "); builder.Append(Phones); builder.Append(", ");
        builder.Append(nameof(ReferralContactId)); builder.Append(" = "); builder.Append(ReferralContactId); builder.Append(", ");
        builder.Append(nameof(ReferralSourceName)); builder.Append(" = "); builder.Append(ReferralSourceName); builder.Append(", ");
        builder.Append(nameof(ReferralUser)); builder.Append(" = "); builder.Append(ReferralUser); builder.Append(", ");
        builder.Append(nameof(Roles)); builder.Append(" = "); builder.Append(Roles); builder.Append(", ");
        builder.Append(nameof(Status)); builder.Append(" = "); builder.Append(Status.ToString()); builder.Append(", ");
        builder.Append(nameof(Tags)); builder.Append(" = "); builder.Append(Tags); builder.Append(", ");
        builder.Append(nameof(TaxNumber)); builder.Append(" = "); builder.Append(TaxNumber); builder.Append(", ");
        builder.Append(nameof(Vendor1099FormType)); builder.Append(" = "); builder.Append(Vendor1099FormType); builder.Append(", ");
        builder.Append(nameof(VendorAccount)); builder.Append(" = "); builder.Append(VendorAccount); builder.Append(", ");
        builder.Append(nameof(VendorActive)); builder.Append(" = "); builder.Append(VendorActive); builder.Append(", ");
        builder.Append(nameof(VendorGLId)); builder.Append(" = "); builder.Append(VendorGLId); builder.Append(", ");
        // The last member has no trailing ", ". When adding a member after it, move the separator
        // so the output stays well formed.
        builder.Append(nameof(VendorOpening1099Balance)); builder.Append(" = "); builder.Append(VendorOpening1099Balance.ToString());

        // Returning true tells ToString and any derived PrintMembers that members were written, so
        // they add their own separator.
        return true;
    }

    /// <include file='../../../../../@Documentation/Code/Equals.xml' path='//method[@name="Equals"]/*'/>
    public override int GetHashCode()
    {
        // Every member compared in Equals is folded into the hash here, in the same order. A
        // member added to one method and not the other breaks the rule that equal records give
        // equal hashes, which dictionaries and sets rely on.
        int hash = base.GetHashCode();
        // Each step multiplies the running hash by a fixed odd constant and adds the member's
        // hash. The arithmetic runs unchecked, so overflow wraps around instead of throwing. A
        // null string member contributes 0 through EqualityComparer.Default.
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ActivityStatus);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ActivityTypeId);
        // Lists hash by reference here, matching the reference comparison in Equals.
        hash = hash * -1521134295 + EqualityComparer<ImmutableList<AddressJson>>.Default.GetHashCode(Addresses);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(AddToOffice);
        hash = hash * -1521134295 + EqualityComparer<ImmutableList<ContactJsonBankAccount>>.Default.GetHashCode(BankAccounts);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ContactNumber);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CorrespondanceMethod);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CorrespondanceMethodEmail);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CoverEmail);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CoverPrint);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultBillingSettings);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultCasefileSettings);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultInterestSettings);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultRateGroup);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultTaxSettings);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DisplayName);
        hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(DontCombineEmailAttachments);
        hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(VendorUsesElectronicFundsTransfer);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ExternalId);
        hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Is1099Checked);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Language);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Locale);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(MajorContactId);
        // A DateTimeOffset hashes by its UTC instant, so two values for the same moment with
        // different offsets give the same hash and compare equal.
        hash = hash * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(ModifiedUTC);
        hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(NetDocumentsIgnore);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(NetDocumentsUrl);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FenviRexId);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FenviRexUrl);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ClioContactId);
        hash = hash * -1521134295 + EqualityComparer<ImmutableList<NoteJson>>.Default.GetHashCode(Notes);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(OfficeFolderId);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(OfficeId);
        hash = hash * -1521134295 + EqualityComparer<ImmutableList<PhoneJson>>.Default.GetHashCode(Phones);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferralContactId);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferralSourceName);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ReferralUser);
        hash = hash * -1521134295 + EqualityComparer<ImmutableList<ContactJsonRole>>.Default.GetHashCode(Roles);
        hash = hash * -1521134295 + EqualityComparer<long>.Default.GetHashCode(Status);
        hash = hash * -1521134295 + EqualityComparer<ImmutableList<ContactJsonTag>>.Default.GetHashCode(Tags);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TaxNumber);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Vendor1099FormType);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(VendorAccount);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(VendorActive);
        hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(VendorGLId);
        // Decimal hashing agrees with decimal equality, so 1.0m and 1.00m hash the same.
        hash = hash * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(VendorOpening1099Balance);
        return hash;
    }

    /// <include file='../../../../../@Documentation/Code/Equals.xml' path='//method[@name="Equals.Virtual"]/*'/>
    virtual public bool Equals(ContactJson? other) =>
        ReferenceEquals(this, other) || base.Equals(other) &&
        EqualityComparer<string>.Default.Equals(ActivityStatus, other.ActivityStatus) &&
        EqualityComparer<string>.Default.Equals(ActivityTypeId, other.ActivityTypeId) &&
        EqualityComparer<ImmutableList<AddressJson>>.Default.Equals(Addresses, other.Addresses) &&
        EqualityComparer<string>.Default.Equals(AddToOffice, other.AddToOffice) &&
        EqualityComparer<ImmutableList<ContactJsonBankAccount>>.Default.Equals(BankAccounts, other.BankAccounts) &&
        EqualityComparer<string>.Default.Equals(ContactNumber, other.ContactNumber) &&
        EqualityComparer<string>.Default.Equals(CorrespondanceMethod, other.CorrespondanceMethod) &&
        EqualityComparer<string>.Default.Equals(CorrespondanceMethodEmail, other.CorrespondanceMethodEmail) &&
        EqualityComparer<string>.Default.Equals(CoverEmail, other.CoverEmail) &&
        EqualityComparer<string>.Default.Equals(CoverPrint, other.CoverPrint) &&
        EqualityComparer<string>.Default.Equals(DefaultBillingSettings, other.DefaultBillingSettings) &&
        EqualityComparer<string>.Default.Equals(DefaultCasefileSettings, other.DefaultCasefileSettings) &&
        EqualityComparer<string>.Default.Equals(DefaultInterestSettings, other.DefaultInterestSettings) &&
        EqualityComparer<string>.Default.Equals(DefaultRateGroup, other.DefaultRateGroup) &&
        EqualityComparer<string>.Default.Equals(DefaultTaxSettings, other.DefaultTaxSettings) &&
        EqualityComparer<string>.Default.Equals(Description, other.Description) &&
        EqualityComparer<string>.Default.Equals(DisplayName, other.DisplayName) &&
        EqualityComparer<bool>.Default.Equals(DontCombineEmailAttachments, other.DontCombineEmailAttachments) &&
        EqualityComparer<bool>.Default.Equals(VendorUsesElectronicFundsTransfer, other.VendorUsesElectronicFundsTransfer) &&
        EqualityComparer<string>.Default.Equals(ExternalId, other.ExternalId) &&
        EqualityComparer<bool>.Default.Equals(Is1099Checked, other.Is1099Checked) &&
        EqualityComparer<string>.Default.Equals(Language, other.Language) &&
        EqualityComparer<string>.Default.Equals(Locale, other.Locale) &&
        EqualityComparer<string>.Default.Equals(MajorContactId, other.MajorContactId) &&
        EqualityComparer<DateTimeOffset>.Default.Equals(ModifiedUTC, other.ModifiedUTC) &&
        EqualityComparer<bool>.Default.Equals(NetDocumentsIgnore, other.NetDocumentsIgnore) &&
        EqualityComparer<string>.Default.Equals(NetDocumentsUrl, other.NetDocumentsUrl) &&
        EqualityComparer<string>.Default.Equals(FenviRexId, other.FenviRexId) &&
        EqualityComparer<string>.Default.Equals(FenviRexUrl, other.FenviRexUrl) &&
        EqualityComparer<string>.Default.Equals(ClioContactId, other.ClioContactId) &&
        EqualityComparer<ImmutableList<NoteJson>>.Default.Equals(Notes, other.Notes) &&
        EqualityComparer<string>.Default.Equals(OfficeFolderId, other.OfficeFolderId) &&
        EqualityComparer<string>.Default.Equals(OfficeId, other.OfficeId) &&
        EqualityComparer<ImmutableList<PhoneJson>>.Default.Equals(Phones, other.Phones) &&
        EqualityComparer<string>.Default.Equals(ReferralContactId, other.ReferralContactId) &&
        EqualityComparer<string>.Default.Equals(ReferralSourceName, other.ReferralSourceName) &&
        EqualityComparer<string>.Default.Equals(ReferralUser, other.ReferralUser) &&
        EqualityComparer<ImmutableList<ContactJsonRole>>.Default.Equals(Roles, other.Roles) &&
        EqualityComparer<long>.Default.Equals(Status, other.Status) &&
        EqualityComparer<ImmutableList<ContactJsonTag>>.Default.Equals(Tags, other.Tags) &&
        EqualityComparer<string>.Default.Equals(TaxNumber, other.TaxNumber) &&
        EqualityComparer<string>.Default.Equals(Vendor1099FormType, other.Vendor1099FormType) &&
        EqualityComparer<string>.Default.Equals(VendorAccount, other.VendorAccount) &&
        EqualityComparer<string>.Default.Equals(VendorActive, other.VendorActive) &&
        EqualityComparer<string>.Default.Equals(VendorGLId, other.VendorGLId) &&
        EqualityComparer<decimal>.Default.Equals(VendorOpening1099Balance, other.VendorOpening1099Balance);

    /// <summary>
    /// Makes the record's equality type-aware. The base Equals compares this contract, so a
    /// ContactJson is never equal to an instance of a derived record, even when every shared member
    /// matches.
    /// </summary>
    override protected System.Type EqualityContract => typeof(ContactJson);

    /// <summary>
    /// Copy constructor
    /// </summary>
    protected ContactJson(ContactJson original) : base(original)
    {
        // This is the copy constructor used by a with-expression. It copies every property,
        // including the value-type and nullable ones, because a with-expression runs only this
        // constructor and never the parameterless one. A property left out here would come through
        // a copy with its default value.
        this.ActivityStatus = original.ActivityStatus;
        ActivityTypeId = original.ActivityTypeId;
        // The copy shares the same ImmutableList instances as the original. They cannot be changed
        // in place, so sharing them cannot leak edits between the two records.
        Addresses = original.Addresses;
        this.AddToOffice = original.AddToOffice;
        this.BankAccounts = original.BankAccounts;
        this.ContactNumber = original.ContactNumber;
        this.CorrespondanceMethod = original.CorrespondanceMethod;
        this.CorrespondanceMethodEmail = original.CorrespondanceMethodEmail;
        this.CoverEmail = original.CoverEmail;
        this.CoverPrint = original.CoverPrint;
        this.DefaultBillingSettings = original.DefaultBillingSettings;
        this.DefaultCasefileSettings = original.DefaultCasefileSettings;
        this.DefaultInterestSettings = original.DefaultInterestSettings;
        this.DefaultRateGroup = original.DefaultRateGroup;
        this.DefaultTaxSettings = original.DefaultTaxSettings;
        this.Description = original.Description;
        this.DisplayName = original.DisplayName;
        this.DontCombineEmailAttachments = original.DontCombineEmailAttachments;
        this.VendorUsesElectronicFundsTransfer = original.VendorUsesElectronicFundsTransfer;
        this.ExternalId = original.ExternalId;
        this.Is1099Checked = original.Is1099Checked;
        this.Language = original.Language;
        this.Locale = original.Locale;
        this.MajorContactId = original.MajorContactId;
        this.ModifiedUTC = original.ModifiedUTC;
        this.NetDocumentsIgnore = original.NetDocumentsIgnore;
        this.NetDocumentsUrl = original.NetDocumentsUrl;
        this.FenviRexId = original.FenviRexId;
        this.FenviRexUrl = original.FenviRexUrl;
        this.ClioContactId = original.ClioContactId;
        this.Notes = original.Notes;
        this.OfficeFolderId = original.OfficeFolderId;
        this.OfficeId = original.OfficeId;
        this.Phones = original.Phones;
        this.ReferralContactId = original.ReferralContactId;
        this.ReferralSourceName = original.ReferralSourceName;
        this.ReferralUser = original.ReferralUser;
        this.Roles = original.Roles;
        this.Status = original.Status;
        this.Tags = original.Tags;
        this.TaxNumber = original.TaxNumber;
        this.Vendor1099FormType = original.Vendor1099FormType;
        this.VendorAccount = original.VendorAccount;
        VendorActive = original.VendorActive;
        VendorGLId = original.VendorGLId;
        VendorOpening1099Balance = original.VendorOpening1099Balance;
    }

    /// <summary>
    /// Required for deserialising from the underlying SDK.
    /// </summary>
    public ContactJson()
    {
        // The deserializer runs this constructor first and then overwrites only the properties
        // present in the JSON. Any property missing from the payload keeps the empty string or
        // empty list set here instead of null. Code reading these properties can therefore rely on
        // non-null values unless a payload sets null explicitly.
        ActivityStatus = ActivityTypeId = String.Empty;
        // Lists start as the shared empty singleton, so a contact without addresses equals another
        // contact without addresses, because both refer to the same instance.
        Addresses = ImmutableList<AddressJson>.Empty;
        AddToOffice = String.Empty;
        BankAccounts = ImmutableList<ContactJsonBankAccount>.Empty;
        ContactNumber = String.Empty;
        CorrespondanceMethod = CorrespondanceMethodEmail = String.Empty;
        CoverEmail = CoverPrint = String.Empty;
        // Chained assignment gives all six properties the same empty string. It evaluates right to
        // left, so all of them end up holding String.Empty.
        DefaultBillingSettings = DefaultCasefileSettings = DefaultInterestSettings = DefaultRateGroup = DefaultTaxSettings = Description = String.Empty;
        DisplayName = String.Empty;
        ExternalId = String.Empty;
        Language = String.Empty;
        Locale = String.Empty;
        MajorContactId = String.Empty;
        NetDocumentsUrl = String.Empty;
        FenviRexId = FenviRexUrl = String.Empty;
        ClioContactId = String.Empty;
        Notes = ImmutableList<NoteJson>.Empty;
        OfficeFolderId = OfficeId = String.Empty;
        Phones = ImmutableList<PhoneJson>.Empty;
        ReferralContactId = ReferralSourceName = ReferralUser = String.Empty;
        Roles = ImmutableList<ContactJsonRole>.Empty;
        Tags = ImmutableList<ContactJsonTag>.Empty;
        // Boolean, Int64, decimal and DateTimeOffset properties are not set here. When absent from
        // the JSON they keep their CLR defaults: false, 0, 0m and default(DateTimeOffset).
        TaxNumber = Vendor1099FormType = VendorAccount = VendorActive = VendorGLId = String.Empty;
    }
    #endregion ToString()/PrintMembers()/Equals()/GetHashCode()
}
