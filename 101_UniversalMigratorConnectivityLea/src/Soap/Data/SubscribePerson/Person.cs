/*
 * Describes one person record in a SubscribePerson SOAP XML payload, so XmlSerializer can read or
 * write it: each property is bound by its attribute to a child element of Person, mostly with the
 * same name. Apart from Version, every scalar value is kept as a string, dates included, so the
 * text arrives unparsed and any conversion happens in the code that consumes it. Six members are
 * required, and the nested Fields, WebAddresses and PhoneNumbers objects reuse shared XML types.
 * The record also feeds its first and last names into the debugger display built by its base type.
 */
using System.Xml.Serialization;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SharedXml;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribePerson;

/// <summary>
/// The serializer takes the root element name from this attribute string, not from the record name,
/// so renaming the type leaves the XML unchanged.
/// </summary>
[XmlRoot("Person")]
public record Person : System.DisplayRecord, IDeleteCode
{
    [XmlElement("Version")]
    public required Version Version { get; init; }

    [XmlElement("PersonId")]
    public required string PersonId { get; init; }

    [XmlElement("ArchiveKey")]
    public string? ArchiveKey { get; init; }

    /// <summary>
    /// Required yet nullable: an object initializer must set DeleteCode explicitly, though null is
    /// an allowed value for it.
    /// </summary>
    [XmlElement("DeleteCode")]
    public required string? DeleteCode { get; init; }

    [XmlElement("IRDNumber")]
    public string? IRDNumber { get; init; }

    [XmlElement("TaxCountry")]
    public string? TaxCountry { get; init; }

    [XmlElement("Salutation")]
    public string? Salutation { get; init; }

    [XmlElement("Gender")]
    public string? Gender { get; init; }

    [XmlElement("FirstName")]
    public string? FirstName { get; init; }

    [XmlElement("LastName")]
    public string? LastName { get; init; }

    [XmlElement("EmailType1")]
    public string? EmailType1 { get; init; }

    [XmlElement("EmailType2")]
    public string? EmailType2 { get; init; }

    [XmlElement("PhoneType1")]
    public string? PhoneType1 { get; init; }

    [XmlElement("PhoneType2")]
    public string? PhoneType2 { get; init; }

    [XmlElement("PhoneType3")]
    public string? PhoneType3 { get; init; }

    [XmlElement("Custom1")]
    public string? Custom1 { get; init; }

    [XmlElement("Custom2")]
    public string? Custom2 { get; init; }

    [XmlElement("Custom3")]
    public string? Custom3 { get; init; }

    [XmlElement("Custom4")]
    public string? Custom4 { get; init; }

    [XmlElement("Custom5")]
    public string? Custom5 { get; init; }

    [XmlElement("Custom6")]
    public string? Custom6 { get; init; }

    [XmlElement("Custom7")]
    public string? Custom7 { get; init; }

    [XmlElement("Custom8")]
    public string? Custom8 { get; init; }

    [XmlElement("Custom9")]
    public string? Custom9 { get; init; }

    [XmlElement("Custom10")]
    public string? Custom10 { get; init; }

    [XmlElement("Custom11")]
    public string? Custom11 { get; init; }

    [XmlElement("Custom12")]
    public string? Custom12 { get; init; }

    [XmlElement("Custom13")]
    public string? Custom13 { get; init; }

    [XmlElement("Custom14")]
    public string? Custom14 { get; init; }

    [XmlElement("Custom15")]
    public string? Custom15 { get; init; }

    [XmlElement("Custom16")]
    public string? Custom16 { get; init; }

    [XmlElement("Custom17")]
    public string? Custom17 { get; init; }

    [XmlElement("Custom18")]
    public string? Custom18 { get; init; }

    [XmlElement("Custom19")]
    public string? Custom19 { get; init; }

    [XmlElement("Custom20")]
    public string? Custom20 { get; init; }

    [XmlElement("PreviousName")]
    public string? PreviousName { get; init; }

    [XmlElement("MaritalStatus")]
    public string? MaritalStatus { get; init; }

    /// <summary>
    /// BirthDate and DeathDate stay raw strings, so no date format is checked when the XML is read.
    /// </summary>
    [XmlElement("BirthDate")]
    public string? BirthDate { get; init; }

    [XmlElement("BirthPlace")]
    public string? BirthPlace { get; init; }

    [XmlElement("CountryOfBirth")]
    public string? CountryOfBirth { get; init; }

    [XmlElement("Nationality")]
    public string? Nationality { get; init; }

    [XmlElement("DeathDate")]
    public string? DeathDate { get; init; }

    [XmlElement("DeathPlace")]
    public string? DeathPlace { get; init; }

    /// <summary>
    /// The element name starts with a lowercase t while the property uses an uppercase T; XML names
    /// are case-sensitive, so the attribute string must keep its exact spelling even if the
    /// property is renamed.
    /// </summary>
    [XmlElement("tPersonComments")]
    public string? TPersonComments { get; init; }

    [XmlElement("Occupation")]
    public string? Occupation { get; init; }

    [XmlElement("PassportNumber")]
    public string? PassportNumber { get; init; }

    [XmlElement("PassportName")]
    public string? PassportName { get; init; }

    [XmlElement("MaidenName")]
    public string? MaidenName { get; init; }

    [XmlElement("Language")]
    public string? Language { get; init; }

    [XmlElement("SpecialNeeds")]
    public string? SpecialNeeds { get; init; }

    [XmlElement("MSDClientNumber")]
    public string? MSDClientNumber { get; init; }

    /// <summary>
    /// These three nested objects are required, so code building a Person must supply each of them
    /// even when they carry no data.
    /// </summary>
    [XmlElement("Fields")]
    public required SharedFields Fields { get; init; }

    [XmlElement("WebAddresses")]
    public required WebAddresses WebAddresses { get; init; }

    [XmlElement("PhoneNumbers")]
    public required PhoneNumbers PhoneNumbers { get; init; }

    /// <summary>
    /// Extends the base display rather than replacing it: the base builder is filled first, then
    /// the first and last name are added to its Data in that order, so the names follow whatever
    /// the base contributes.
    /// </summary>
    public override System.DisplayBuilder? GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add([FirstName, LastName]);
    }
}
