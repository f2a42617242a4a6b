/*
 * These are XML data records for a card sync message. Sync is the root element and holds a Card
 * plus a Persons list, and each Person carries version, identity, contact and personal fields.
 * PersonRecord is a separate, smaller shape also rooted at a "Person" element that keeps only an
 * id, an archive key and a version. Because both Person types map to the same element name, the
 * type a serializer is built for decides which shape is read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Xml;
using System.Xml.Serialization;
using System.Web;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;

[XmlRoot(ElementName = "Person")]
public record PersonRecord : DisplayRecord
{
    [XmlElement(ElementName = "RecordId")]
    public string RecordId { get; init; }

    [XmlElement(ElementName = "ArchiveKey")]
    public string? ArchiveKey { get; init; }

    [XmlElement(ElementName = "Version")]
    public Version? Version { get; init; }

    /// <summary>
    /// Extends the base debugger display by adding RecordId to its Id part, so an inspected record
    /// shows which id it holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(RecordId);
}

/// <summary>
/// Satisfies IDeleteCode through its DeleteCode property.
/// </summary>
[XmlRoot(ElementName = "Person")]
public record Person : DisplayRecord, IDeleteCode
{
    [XmlElement(ElementName = "Version")]
    public Version Version { get; init; }
    [XmlElement(ElementName = "PersonId")]
    public string PersonId { get; init; }
    [XmlElement(ElementName = "DeleteCode")]
    public string DeleteCode { get; init; }
    [XmlElement(ElementName = "FirstName")]
    public string FirstName { get; init; }
    [XmlElement(ElementName = "LastName")]
    public string LastName { get; init; }
    [XmlElement(ElementName = "EmailType1")]
    public string EmailType1 { get; init; }
    [XmlElement(ElementName = "EmailType2")]
    public string EmailType2 { get; init; }
    [XmlElement(ElementName = "PhoneType1")]
    public string PhoneType1 { get; init; }
    [XmlElement(ElementName = "PhoneType2")]
    public string PhoneType2 { get; init; }
    [XmlElement(ElementName = "PhoneType3")]
    public string PhoneType3 { get; init; }
    [XmlElement(ElementName = "WebAddresses")]
    public WebAddresses WebAddresses { get; init; }
    [XmlElement(ElementName = "PhoneNumbers")]
    public PhoneNumbers PhoneNumbers { get; init; }
    [XmlElement(ElementName = "Salutation")]
    public string Salutation { get; init; }
    [XmlElement(ElementName = "Gender")]
    public string Gender { get; init; }
    [XmlElement(ElementName = "Nationality")]
    public string Nationality { get; init; }
    [XmlElement(ElementName = "CountryOfBirth")]
    public string CountryOfBirth { get; init; }
    /// <summary>
    /// BirthDate and DeathDate stay strings, so no date parsing happens during deserialization and
    /// any text in these elements passes through unchanged.
    /// </summary>
    [XmlElement(ElementName = "BirthDate")]
    public string BirthDate { get; init; }
    [XmlElement(ElementName = "DeathDate")]
    public string DeathDate { get; init; }
    [XmlElement(ElementName = "PassportNumber")]
    public string PassportNumber { get; init; }
    [XmlElement(ElementName = "PassportName")]
    public string PassportName { get; init; }
    [XmlElement(ElementName = "MaidenName")]
    public string MaidenName { get; init; }
    [XmlElement(ElementName = "Language")]
    public string Language { get; init; }
    [XmlElement(ElementName = "SpecialNeeds")]
    public string SpecialNeeds { get; init; }
    [XmlElement(ElementName = "MSDClientNumber")]
    public string MSDClientNumber { get; init; }
    [XmlElement(ElementName = "Occupation")]
    public string Occupation { get; init; }
    [XmlElement(ElementName = "MaritalStatus")]
    public string MaritalStatus { get; init; }
    /// <summary>
    /// Typed as object, so the serializer binds this element's content to no known type, and
    /// callers must check what it holds at run time.
    /// </summary>
    [XmlElement(ElementName = "JSON")]
    public object JSON { get; init; }
}

[XmlRoot(ElementName = "Persons")]
public record Persons : DisplayRecord
{
    /// <summary>
    /// As an XmlElement on a list, each Person sits directly inside Persons with no extra wrapper
    /// element, in document order.
    /// </summary>
    [XmlElement(ElementName = "Person")]
    public List<Person> Person { get; init; }
}

[XmlRoot(ElementName = "Sync")]
public record Sync : DisplayRecord
{
    [XmlElement(ElementName = "Card")]
    public Card Card { get; init; }
    [XmlElement(ElementName = "Persons")]
    public Persons Persons { get; init; }
    /// <summary>
    /// Type and cardId come from attributes on the Sync element, not child elements, and XML names
    /// are case-sensitive, so the lowercase "cardId" must match exactly.
    /// </summary>
    [XmlAttribute(AttributeName = "Type")]
    public string Type { get; init; }
    [XmlAttribute(AttributeName = "cardId")]
    public string CardId { get; init; }
}
