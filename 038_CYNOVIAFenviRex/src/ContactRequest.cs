/*
 * Holds the editable fields of a contact, either a person or a company, as Optional values and
 * turns them into request content. Every property starts as a fresh Optional instance, so none is
 * null unless a caller assigns null. GetNextContent overrides the RequestBase member and builds
 * one ExpandoObject by chaining AddProperty once per property, giving each a camelCase key. The
 * call order there matches the declaration order below, which keeps properties and keys easy to
 * compare.
 */
namespace CYNOVIA.FenviRex;

public class ContactRequest : RequestBase
{
    /// <summary>
    /// Wraps a nullable bool, so the Optional can carry an explicit null as well as true or false.
    /// It is the only property passed to AddProperty with RequestBase.BoolValue as a third
    /// argument.
    /// </summary>
    public Optional<bool?> IsCompany { get; set; } = new Optional<bool?>();

    /// <summary>
    /// Company name is sent as its own key whatever IsCompany holds, and nothing here ties the two
    /// together.
    /// </summary>
    public Optional<string> CompanyName { get; set; } = new Optional<string>();

    /// <summary>
    /// Sent under the key salutation, not prefix; the key is a literal, so renaming this property
    /// leaves the key name unchanged.
    /// </summary>
    public Optional<string> Prefix { get; set; } = new Optional<string>();

    /// <summary>
    /// First, middle and last name, suffix and preferred name each map to a key equal to the
    /// camelCased property name.
    /// </summary>
    public Optional<string> FirstName { get; set; } = new Optional<string>();

    public Optional<string> MiddleName { get; set; } = new Optional<string>();

    public Optional<string> LastName { get; set; } = new Optional<string>();

    public Optional<string> Suffix { get; set; } = new Optional<string>();

    public Optional<string> PreferredName { get; set; } = new Optional<string>();

    /// <summary>
    /// The physical address block sends five keys here, but its country is sent separately as
    /// physicalCountry near the end of the chain.
    /// </summary>
    public Optional<string> PhysicalAddressLine1 { get; set; } = new Optional<string>();

    public Optional<string> PhysicalAddressLine2 { get; set; } = new Optional<string>();

    public Optional<string> PhysicalCity { get; set; } = new Optional<string>();

    public Optional<string> PhysicalStateProvince { get; set; } = new Optional<string>();

    public Optional<string> PhysicalPostCode { get; set; } = new Optional<string>();

    /// <summary>
    /// Mirrors the physical address block field for field, and its country is likewise sent late,
    /// as mailingCountry.
    /// </summary>
    public Optional<string> MailingAddressLine1 { get; set; } = new Optional<string>();

    public Optional<string> MailingAddressLine2 { get; set; } = new Optional<string>();

    public Optional<string> MailingCity { get; set; } = new Optional<string>();

    public Optional<string> MailingStateProvince { get; set; } = new Optional<string>();

    public Optional<string> MailingPostCode { get; set; } = new Optional<string>();

    /// <summary>
    /// Phones use four numbered slots of five fields each (label, country, area, number and notes),
    /// keyed phone1Label through phone4Notes; a fifth slot would need five new properties and five
    /// matching AddProperty calls.
    /// </summary>
    public Optional<string> Phone1Label { get; set; } = new Optional<string>();

    public Optional<string> Phone1Country { get; set; } = new Optional<string>();

    public Optional<string> Phone1Area { get; set; } = new Optional<string>();

    public Optional<string> Phone1Number { get; set; } = new Optional<string>();

    public Optional<string> Phone1Notes { get; set; } = new Optional<string>();

    public Optional<string> Phone2Label { get; set; } = new Optional<string>();

    public Optional<string> Phone2Country { get; set; } = new Optional<string>();

    public Optional<string> Phone2Area { get; set; } = new Optional<string>();

    public Optional<string> Phone2Number { get; set; } = new Optional<string>();

    public Optional<string> Phone2Notes { get; set; } = new Optional<string>();

    public Optional<string> Phone3Label { get; set; } = new Optional<string>();

    public Optional<string> Phone3Country { get; set; } = new Optional<string>();

    public Optional<string> Phone3Area { get; set; } = new Optional<string>();

    public Optional<string> Phone3Number { get; set; } = new Optional<string>();

    public Optional<string> Phone3Notes { get; set; } = new Optional<string>();

    public Optional<string> Phone4Label { get; set; } = new Optional<string>();

    public Optional<string> Phone4Country { get; set; } = new Optional<string>();

    public Optional<string> Phone4Area { get; set; } = new Optional<string>();

    public Optional<string> Phone4Number { get; set; } = new Optional<string>();

    public Optional<string> Phone4Notes { get; set; } = new Optional<string>();

    /// <summary>
    /// Fax, SMS, email and website are single strings with no label or notes, unlike the phone
    /// slots.
    /// </summary>
    public Optional<string> Fax { get; set; } = new Optional<string>();

    public Optional<string> Sms { get; set; } = new Optional<string>();

    public Optional<string> Email { get; set; } = new Optional<string>();

    public Optional<string> Website { get; set; } = new Optional<string>();

    /// <summary>
    /// Occupation and tax number are sent as occupation and taxNumber.
    /// </summary>
    public Optional<string> Occupation { get; set; } = new Optional<string>();

    public Optional<string> TaxNumber { get; set; } = new Optional<string>();

    /// <summary>
    /// Declared and sent after taxNumber rather than inside the physical address block;
    /// MailingCountry follows the same pattern.
    /// </summary>
    public Optional<string> PhysicalCountry { get; set; } = new Optional<string>();

    public Optional<string> MailingCountry { get; set; } = new Optional<string>();

    /// <summary>
    /// Division is the last key added; the closing semicolon of the chain sits on its own line, so
    /// a new key can be added as one line above it.
    /// </summary>
    public Optional<string> Division { get; set; } = new Optional<string>();

    /// <summary>
    /// Returns a new ExpandoObject on every call and pairs every property with exactly one
    /// AddProperty call; a new field therefore needs both a property and a matching call here.
    /// </summary>
    protected override object GetNextContent()
    {
        // The keys are string literals, so a typo changes the sent key name without any compiler
        // error; each AddProperty result is chained, which makes the whole content a single
        // expression.
        return new ExpandoObject()
             .AddProperty("isCompany", IsCompany, RequestBase.BoolValue)
             .AddProperty("companyName", CompanyName)
             // Contact
             .AddProperty("salutation", Prefix)
             .AddProperty("firstName", FirstName)
             .AddProperty("middleName", MiddleName)
             .AddProperty("lastName", LastName)
             .AddProperty("suffix", Suffix)
             .AddProperty("preferredName", PreferredName)
             .AddProperty("physicalAddressLine1", PhysicalAddressLine1)
             .AddProperty("physicalAddressLine2", PhysicalAddressLine2)
             .AddProperty("physicalCity", PhysicalCity)
             .AddProperty("physicalStateProvince", PhysicalStateProvince)
             .AddProperty("physicalPostCode", PhysicalPostCode)
             // Mailing Address
             .AddProperty("mailingAddressLine1", MailingAddressLine1)
             .AddProperty("mailingAddressLine2", MailingAddressLine2)
             .AddProperty("mailingCity", MailingCity)
             .AddProperty("mailingStateProvince", MailingStateProvince)
             .AddProperty("mailingPostCode", MailingPostCode)
             .AddProperty("phone1Label", Phone1Label)
             .AddProperty("phone1Country", Phone1Country)
             .AddProperty("phone1Area", Phone1Area)
             .AddProperty("phone1Number", Phone1Number)
             .AddProperty("phone1Notes", Phone1Notes)
             .AddProperty("phone2Label", Phone2Label)
             .AddProperty("phone2Country", Phone2Country)
             .AddProperty("phone2Area", Phone2Area)
             .AddProperty("phone2Number", Phone2Number)
             .AddProperty("phone2Notes", Phone2Notes)
             .AddProperty("phone3Label", Phone3Label)
             .AddProperty("phone3Country", Phone3Country)
             .AddProperty("phone3Area", Phone3Area)
             .AddProperty("phone3Number", Phone3Number)
             .AddProperty("phone3Notes", Phone3Notes)
             .AddProperty("phone4Label", Phone4Label)
             .AddProperty("phone4Country", Phone4Country)
             .AddProperty("phone4Area", Phone4Area)
             .AddProperty("phone4Number", Phone4Number)
             .AddProperty("phone4Notes", Phone4Notes)
             .AddProperty("fax", Fax)
             .AddProperty("sms", Sms)
             .AddProperty("email", Email)
             .AddProperty("website", Website)
             .AddProperty("occupation", Occupation)
             .AddProperty("taxNumber", TaxNumber)
             .AddProperty("physicalCountry", PhysicalCountry)
             .AddProperty("mailingCountry", MailingCountry)
             .AddProperty("division", Division)
             ;
    }
}
