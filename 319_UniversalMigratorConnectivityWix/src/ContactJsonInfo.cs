/*
 * Carries a contact's detailed info: a name, lists of emails, phones and postal addresses, plain
 * strings such as company, job title, birth date and locale, lists of label keys and locations,
 * and extended fields. The text form, hash, equality and copy constructor walk the same eleven
 * properties in the same order after delegating to the base display record.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Wix;

public record ContactJsonInfo : DisplayRecord
{
    public ContactJsonInfoName Name { get; init; }
    public ItemListJson<EmailAddressJson> Emails { get; init; }
    public ItemListJson<PhoneAddressJson> Phones { get; init; }
    public ItemListJson<PostalAddressJson> Addresses { get; init; }
    public string Company { get; init; }
    public string JobTitle { get; init; }
    /// <summary>
    /// BirthDate is kept as a string, so no date parsing or validation happens in this record.
    /// </summary>
    public string BirthDate { get; init; }
    public string Locale { get; init; }
    public ItemListJson<string> LabelKeys { get; init; }
    public ItemListJson<string> Locations { get; init; }
    public ExtendedFieldsJson ExtendedFields { get; init; }

    #region Eventing

    /// <summary>
    /// Writes each property as "Name = value", separated by commas. The leading ", " is added only
    /// when the base reports that it printed members, so no stray separator appears when it printed
    /// none. Returning true tells any derived record to add its own separator.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("Name = ");
        builder.Append(Name);
        builder.Append(", Emails = ");
        builder.Append(Emails);
        builder.Append(", Phones = ");
        builder.Append(Phones);
        builder.Append(", Addresses = ");
        builder.Append(Addresses);
        builder.Append(", Company = ");
        builder.Append(Company);
        builder.Append(", JobTitle = ");
        builder.Append(JobTitle);
        builder.Append(", BirthDate = ");
        builder.Append(BirthDate);
        builder.Append(", Locale = ");
        builder.Append(Locale);
        builder.Append(", LabelKeys = ");
        builder.Append(LabelKeys);
        builder.Append(", Locations = ");
        builder.Append(Locations);
        builder.Append(", ExtendedFields = ");
        builder.Append(ExtendedFields);

        return true;
    }

    #endregion
    #region Conversion

    /// <summary>
    /// Combines eleven member hashes onto the base hash. For example, with a base hash of 0 and
    /// only Name set, the result is hash(Name) multiplied by -1521134295 ten more times, because
    /// every later null member adds 0 before the next multiplication.
    /// </summary>
    public override int GetHashCode() =>
        ((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<ContactJsonInfoName>.Default.GetHashCode(Name)) * -1521134295 + EqualityComparer<ItemListJson<EmailAddressJson>>.Default.GetHashCode(Emails)) * -1521134295 + EqualityComparer<ItemListJson<PhoneAddressJson>>.Default.GetHashCode(Phones)) * -1521134295 + EqualityComparer<ItemListJson<PostalAddressJson>>.Default.GetHashCode(Addresses)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Company)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(JobTitle)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(BirthDate)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Locale)) * -1521134295 + EqualityComparer<ItemListJson<string>>.Default.GetHashCode(LabelKeys)) * -1521134295 + EqualityComparer<ItemListJson<string>>.Default.GetHashCode(Locations)) * -1521134295 + EqualityComparer<ExtendedFieldsJson>.Default.GetHashCode(ExtendedFields);

    /// <summary>
    /// List-valued members compare through the default comparer of ItemListJson, so their equality
    /// depends on that type's own Equals, not on an element-by-element comparison here.
    /// </summary>
    public virtual bool Equals(ContactJsonInfo other) =>
        (object)this == other || base.Equals((DisplayRecord)other) && EqualityComparer<ContactJsonInfoName>.Default.Equals(Name, other.Name) && EqualityComparer<ItemListJson<EmailAddressJson>>.Default.Equals(Emails, other.Emails) && EqualityComparer<ItemListJson<PhoneAddressJson>>.Default.Equals(Phones, other.Phones) && EqualityComparer<ItemListJson<PostalAddressJson>>.Default.Equals(Addresses, other.Addresses) && EqualityComparer<string>.Default.Equals(Company, other.Company) && EqualityComparer<string>.Default.Equals(JobTitle, other.JobTitle) && EqualityComparer<string>.Default.Equals(BirthDate, other.BirthDate) && EqualityComparer<string>.Default.Equals(Locale, other.Locale) && EqualityComparer<ItemListJson<string>>.Default.Equals(LabelKeys, other.LabelKeys) && EqualityComparer<ItemListJson<string>>.Default.Equals(Locations, other.Locations) && EqualityComparer<ExtendedFieldsJson>.Default.Equals(ExtendedFields, other.ExtendedFields);

    protected ContactJsonInfo(ContactJsonInfo original) : base(original)
    {
        Name = original.Name;
        Emails = original.Emails;
        Phones = original.Phones;
        Addresses = original.Addresses;
        Company = original.Company;
        JobTitle = original.JobTitle;
        BirthDate = original.BirthDate;
        Locale = original.Locale;
        LabelKeys = original.LabelKeys;
        Locations = original.Locations;
        ExtendedFields = original.ExtendedFields;
    }

    #endregion
}
