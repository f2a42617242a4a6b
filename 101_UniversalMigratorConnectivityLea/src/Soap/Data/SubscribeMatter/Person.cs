#region

using System.Xml.Serialization;

#endregion

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

/// <summary>
///     @RecordId
///     @Version
///     @PersonId
///     @DeleteCode
///     @Salutation
///     @Gender
///     @FirstName
///     @LastName
///     @EmailType1
///     @EmailType2
///     @PhoneType1
///     @PhoneType2
///     @PhoneType3
///     @WebAddresses
///     @PhoneNumbers
///     @JSON
/// </summary>
[XmlRoot(ElementName = "Person")]
public record Person : DisplayRecord, IDeleteCode, IEquatable<Person>
{
    /// <summary>
    ///     @RecordId
    /// </summary>
    [XmlElement(ElementName = "RecordId")]
    public string RecordId { get; init; }

    /// <summary>
    ///     @Version
    /// </summary>
    [XmlElement(ElementName = "Version")]
    public Version Version { get; init; }

    /// <summary>
    ///     @PersonId
    /// </summary>
    [XmlElement(ElementName = "PersonId")]
    public string PersonId { get; init; }

    /// <summary>
    ///     @DeleteCode
    /// </summary>
    [XmlElement(ElementName = "DeleteCode")]
    public string DeleteCode { get; init; }

    /// <summary>
    ///     @Salutation
    /// </summary>
    [XmlElement(ElementName = "Salutation")]
    public string Salutation { get; init; }

    /// <summary>
    ///     @Gender
    /// </summary>
    [XmlElement(ElementName = "Gender")]
    public string Gender { get; init; }

    /// <summary>
    ///     @FirstName
    /// </summary>
    [XmlElement(ElementName = "FirstName")]
    public string FirstName { get; init; }

    /// <summary>
    ///     @LastName
    /// </summary>
    [XmlElement(ElementName = "LastName")]
    public string LastName { get; init; }

    /// <summary>
    ///     @EmailType1
    /// </summary>
    [XmlElement(ElementName = "EmailType1")]
    public string EmailType1 { get; init; }

    /// <summary>
    ///     @EmailType2
    /// </summary>
    [XmlElement(ElementName = "EmailType2")]
    public string EmailType2 { get; init; }

    /// <summary>
    ///     @PhoneType1
    /// </summary>
    [XmlElement(ElementName = "PhoneType1")]
    public string PhoneType1 { get; init; }

    /// <summary>
    ///     @PhoneType2
    /// </summary>
    [XmlElement(ElementName = "PhoneType2")]
    public string PhoneType2 { get; init; }

    /// <summary>
    ///     @PhoneType3
    /// </summary>
    [XmlElement(ElementName = "PhoneType3")]
    public string PhoneType3 { get; init; }

    /// <summary>
    /// Element holding the person's web addresses, mapped to the WebAddresses type.
    /// </summary>
    [XmlElement(ElementName = "WebAddresses")]
    public WebAddresses WebAddresses { get; init; }

    /// <summary>
    /// Element holding the person's phone numbers, mapped to the PhoneNumbers type.
    /// </summary>
    [XmlElement(ElementName = "PhoneNumbers")]
    public PhoneNumbers PhoneNumbers { get; init; }

    /// <summary>
    ///     @JSON
    /// </summary>
    [XmlElement(ElementName = "JSON")]
    public object JSON { get; init; }
}
