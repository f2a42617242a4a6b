/*
 * Turns each row of the related-contacts query into an immutable record holding a contact's type,
 * matter reference, person name, organization, postal address, phone and email maps, website and
 * note. ListAsync passes the query and the private Parser to LegacyParser.ListAsync. Parser reads
 * each column from the current reader context into the required properties, and the phone and
 * email columns become string-to-string dictionaries. Equals, GetHashCode and ToString are written
 * by hand over the backing fields and call the LegacyRecord base first. Unlike the task and
 * participating-user records, the matter reference is kept as text.
 */
namespace UniversalMigrator.Extract.ClinicCases.Legacy;

using System.Collections.Immutable;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


/// <summary>
/// Row from the <c>related_contacts</c> table inside the ClinicCases database.
/// </summary>
internal record RelatedContact() : LegacyRecord<long>
{
    /// <summary>
    /// Backing fields for the init-only properties. Equality, hashing and PrintMembers all read
    /// these fields or the properties directly, with no copying.
    /// </summary>
    private readonly String contactType;
    /// <summary>
    /// Stored as a string, while the task and participating-user records hold Matter_Id as a
    /// nullable long. Matching contacts to those records therefore needs a conversion on one side.
    /// </summary>
    private readonly String matterId;
    private readonly String lastName;
    private readonly String firstName;
    private readonly String organization;
    private readonly String street;
    private readonly String city;
    private readonly String state;
    private readonly String postalCode;
    /// <summary>
    /// Both maps come from TryParseJsonDictionary. Their keys and values are whatever that helper
    /// produced; nothing here trims, validates or normalizes them.
    /// </summary>
    private readonly ImmutableDictionary<String, String> phoneNumbers;
    private readonly ImmutableDictionary<String, String> emailAddresses;
    private readonly String website;
    private readonly String note;
    /// <summary>
    /// Returning the exact type keeps a derived record with identical values from comparing equal
    /// to a RelatedContact.
    /// </summary>
    protected override Type EqualityContract => typeof(RelatedContact);

    /// <summary>
    /// Kept as raw text from the contact-type column; no set of allowed values is checked here.
    /// </summary>
    public required String ContactType
    {
        get => this.contactType;
        init => this.contactType = value;
    }

    public required String Matter_Id
    {
        get => this.matterId;
        init => this.matterId = value;
    }

    /// <summary>
    /// The person name and the organization are stored side by side, so one row can carry a name,
    /// an organization, or both.
    /// </summary>
    public required String LastName
    {
        get => this.lastName;
        init => this.lastName = value;
    }

    public required String FirstName
    {
        get => this.firstName;
        init => this.firstName = value;
    }

    public required String Organization
    {
        get => this.organization;
        init => this.organization = value;
    }

    public required String Street
    {
        get => this.street;
        init => this.street = value;
    }

    public required String City
    {
        get => this.city;
        init => this.city = value;
    }

    public required String State
    {
        get => this.state;
        init => this.state = value;
    }

    public required String PostalCode
    {
        get => this.postalCode;
        init => this.postalCode = value;
    }

    /// <summary>
    /// ImmutableDictionary does not override Equals or GetHashCode, so equality and hashing on this
    /// property work on the dictionary instance, not on its entries.
    /// </summary>
    public required ImmutableDictionary<String, String> PhoneNumbers
    {
        get => this.phoneNumbers;
        init => this.phoneNumbers = value;
    }

    public required ImmutableDictionary<String, String> EmailAddresses
    {
        get => this.emailAddresses;
        init => this.emailAddresses = value;
    }

    public required String Website
    {
        get => this.website;
        init => this.website = value;
    }

    public required String Note
    {
        get => this.note;
        init => this.note = value;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([this.FirstName, this.LastName])
            .Data.Add(this.Organization);

    /// <summary>
    /// Reads the two name columns and the organization column into locals first, then sets all
    /// thirteen required properties plus Id in one object initializer. Because every property is
    /// required, removing any assignment here stops the code from compiling.
    /// </summary>
    private static RelatedContact Parser(DataReaderParserContext Context)
    {
        String firstName = Context.TryParseString(LegacyData.CC_RelatedContacts_FirstName, true);
        String lastName = Context.TryParseString(LegacyData.CC_RelatedContacts_LastName, true);
        String organization = Context.TryParseString(LegacyData.CC_RelatedContacts_Organization, true);
        return new()
        {
            Id = Context.TryParseLong(LegacyData.CC_Id),
            ContactType = Context.TryParseString(LegacyData.CC_RelatedContacts_ContactType, true),
            Matter_Id = Context.TryParseString(LegacyData.CC_RelatedContacts_MatterId, true),
            FirstName = firstName,
            LastName = lastName,
            Organization = organization,
            Street = Context.TryParseString(LegacyData.CC_RelatedContacts_Street, true),
            City = Context.TryParseString(LegacyData.CC_RelatedContacts_City, true),
            State = Context.TryParseString(LegacyData.CC_RelatedContacts_State, true),
            PostalCode = Context.TryParseString(LegacyData.CC_RelatedContacts_PostalCode, true),
            PhoneNumbers = Context.TryParseJsonDictionary(LegacyData.CC_RelatedContacts_Phones),
            EmailAddresses = Context.TryParseJsonDictionary(LegacyData.CC_RelatedContacts_Emails),
            Website = Context.TryParseString(LegacyData.CC_RelatedContacts_Website, true),
            Note = Context.TryParseString(LegacyData.CC_RelatedContacts_Notes, true),
        };
    }

    /// <summary>
    /// Streams every row of the related-contacts query over the given connection, mapping each row
    /// through Parser. The cancellation token is passed on unchanged.
    /// </summary>
    public static IAsyncEnumerable<RelatedContact> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        String query = LegacyData.CC_RelatedContacts_Query;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }

    /// <summary>
    /// Prints member values of the current <see cref="RelatedContact" />
    /// to an output string to be printed, logged or debugged.
    /// </summary>
    /// <returns>Example: <c>Record RelatedContact { Property = Value }</c>.</returns>
    public override String ToString()
    {
        StringBuilder builder = new();
        builder.Append(@"Record ");
        builder.Append(nameof(RelatedContact));
        builder.Append(" { ");
        // PrintMembers here always returns true, so the output always ends with a space and then
        // the closing brace.
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Prints member values of the current <see cref="RelatedContact" />
    /// to an output string to be printed, logged or debugged.
    /// </summary>
    /// <returns>Example: <c>Property = Value</c>.</returns>
    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // The comma is added only when the base printed members, so the list never begins with a
        // separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        // Members are printed in declaration order, so this output lines up with the field list
        // above.
        builder.Append(nameof(ContactType));
        builder.Append(" = ");
        builder.Append(this.ContactType);
        builder.Append(", ");
        builder.Append(nameof(Matter_Id));
        builder.Append(" = ");
        // Matter_Id is a string here, so it is appended as is; a null or empty value prints as
        // nothing after the equals sign.
        builder.Append(this.Matter_Id);
        builder.Append(", ");
        builder.Append(nameof(LastName));
        builder.Append(" = ");
        builder.Append(this.LastName);
        builder.Append(", ");
        builder.Append(nameof(FirstName));
        builder.Append(" = ");
        builder.Append(this.FirstName);
        builder.Append(", ");
        builder.Append(nameof(Organization));
        builder.Append(" = ");
        builder.Append(this.Organization);
        builder.Append(", ");
        builder.Append(nameof(Street));
        builder.Append(" = ");
        builder.Append(this.Street);
        builder.Append(", ");
        builder.Append(nameof(City));
        builder.Append(" = ");
        builder.Append(this.City);
        builder.Append(", ");
        builder.Append(nameof(State));
        builder.Append(" = ");
        builder.Append(this.State);
        builder.Append(", ");
        builder.Append(nameof(PostalCode));
        builder.Append(" = ");
        builder.Append(this.PostalCode);
        builder.Append(", ");
        // Both dictionaries are appended as objects, so the output holds whatever
        // ImmutableDictionary.ToString returns. That is the type name, not the entries, so log
        // output does not show phone numbers or email addresses.
        builder.Append(nameof(PhoneNumbers));
        builder.Append(" = ");
        builder.Append(this.PhoneNumbers);
        builder.Append(", ");
        builder.Append(nameof(EmailAddresses));
        builder.Append(" = ");
        builder.Append(this.EmailAddresses);
        builder.Append(", ");
        builder.Append(nameof(Website));
        builder.Append(" = ");
        builder.Append(this.Website);
        builder.Append(", ");
        builder.Append(nameof(Note));
        builder.Append(" = ");
        builder.Append(this.Note);
        return true;
    }

    /// <summary>
    /// Combines the base hash with all thirteen field hashes in declaration order, multiplying by a
    /// fixed constant before each addition. The two dictionaries add instance hashes, so records
    /// built from separate but identical JSON can hash differently.
    /// </summary>
    public override Int32 GetHashCode() =>
        ((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.contactType)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.matterId)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.lastName)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.firstName)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.organization)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.street)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.city)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.state)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.postalCode)) * -1521134295 + EqualityComparer<ImmutableDictionary<String, String>>.Default.GetHashCode(this.phoneNumbers)) * -1521134295 + EqualityComparer<ImmutableDictionary<String, String>>.Default.GetHashCode(this.emailAddresses)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.website)) * -1521134295 + EqualityComparer<String>.Default.GetHashCode(this.note);

    /// <summary>
    /// True for the same instance, or when the base matches and all thirteen fields match. The
    /// strings are compared ordinally and case-sensitively, and the two dictionaries are compared
    /// by instance.
    /// </summary>
    public virtual Boolean Equals(RelatedContact? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<String>.Default.Equals(this.contactType, other.contactType) && EqualityComparer<String>.Default.Equals(this.matterId, other.matterId) && EqualityComparer<String>.Default.Equals(this.lastName, other.lastName) && EqualityComparer<String>.Default.Equals(this.firstName, other.firstName) && EqualityComparer<String>.Default.Equals(this.organization, other.organization) && EqualityComparer<String>.Default.Equals(this.street, other.street) && EqualityComparer<String>.Default.Equals(this.city, other.city) && EqualityComparer<String>.Default.Equals(this.state, other.state) && EqualityComparer<String>.Default.Equals(this.postalCode, other.postalCode) && EqualityComparer<ImmutableDictionary<String, String>>.Default.Equals(this.phoneNumbers, other.phoneNumbers) && EqualityComparer<ImmutableDictionary<String, String>>.Default.Equals(this.emailAddresses, other.emailAddresses) && EqualityComparer<String>.Default.Equals(this.website, other.website) && EqualityComparer<String>.Default.Equals(this.note, other.note));
}
