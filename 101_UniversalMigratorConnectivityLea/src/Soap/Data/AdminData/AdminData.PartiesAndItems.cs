/*
 * Maps admin-data XML for users, organisations, individuals and item lists onto immutable records
 * for XmlSerializer. Most fields are AllId wrappers, so their value comes from an ALL attribute on
 * the child element, not from its text. Email, Initials, Text and Order are plain element text
 * instead.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "User")]
public record User : DisplayRecord {
    [XmlElement(ElementName = "Email")]
    public string Email { get; init; }

    [XmlElement(ElementName = "UserFullName")]
    public AllId UserFullName { get; init; }
}

/// <summary>
/// Holds the ALL attribute of whichever element it is bound to. For example, &lt;Surname
/// ALL="x"/&gt; gives Id "x", and an absent element leaves the owning property null.
/// </summary>
public record AllId : DisplayRecord {
    [XmlAttribute(AttributeName = "ALL")]
    public string Id { get; init; }
}

[XmlRoot(ElementName = "Organisation")]
public record Organisation : DisplayRecord {
    [XmlElement(ElementName = "Name")]
    public AllId Name { get; init; }

    [XmlElement(ElementName = "AcnOrAbn")]
    public AllId AcnOrAbn { get; init; }

    [XmlElement(ElementName = "Acn")]
    public AllId Acn { get; init; }

    [XmlElement(ElementName = "Abn")]
    public AllId Abn { get; init; }

    /// <summary>
    /// This ALL is the attribute on the Organisation element itself, separate from the Id of its
    /// child AllId fields.
    /// </summary>
    [XmlAttribute(AttributeName = "ALL")]
    public string ALL { get; init; }

    [XmlElement(ElementName = "ShortName")]
    public AllId ShortName { get; init; }

    [XmlElement(ElementName = "CompanyOrOwnerName")]
    public AllId CompanyOrOwnerName { get; init; }

    [XmlElement(ElementName = "BusinessType")]
    public AllId BusinessType { get; init; }

    [XmlElement(ElementName = "CompanyTitle")]
    public AllId CompanyTitle { get; init; }

    [XmlElement(ElementName = "Number")]
    public AllId Number { get; init; }
}

[XmlRoot(ElementName = "Individual")]
public record Individual : DisplayRecord {
    [XmlElement(ElementName = "GivenName2")]
    public AllId GivenName2 { get; init; }

    [XmlElement(ElementName = "Surname")]
    public AllId Surname { get; init; }

    [XmlElement(ElementName = "Gender")]
    public AllId Gender { get; init; }

    [XmlElement(ElementName = "DateOfBirth")]
    public AllId DateOfBirth { get; init; }

    [XmlElement(ElementName = "Title")]
    public AllId Title { get; init; }

    [XmlElement(ElementName = "GivenName")]
    public AllId GivenName { get; init; }

    [XmlElement(ElementName = "Initials")]
    public string Initials { get; init; }

    /// <summary>
    /// Binds a nested Individual element to another Individual, so the structure can recurse. A
    /// missing nested element leaves this null.
    /// </summary>
    [XmlElement(ElementName = "Individual")]
    public Individual AllId { get; init; }

    [XmlAttribute(AttributeName = "ALL")]
    public string ALL { get; init; }
}

[XmlRoot(ElementName = "Item")]
public record Item : DisplayRecord {
    [XmlElement(ElementName = "Text")]
    public string Text { get; init; }

    /// <summary>
    /// Kept as text, so comparing values sorts them lexically ("10" before "2") unless they are
    /// parsed first.
    /// </summary>
    [XmlElement(ElementName = "Order")]
    public string Order { get; init; }
}

[XmlRoot(ElementName = "Items")]
public record Items : DisplayRecord{
    /// <summary>
    /// XmlElement on a list makes each Item a direct, repeated child of Items with no extra wrapper
    /// element.
    /// </summary>
    [XmlElement(ElementName = "Item")]
    public List<Item> Item { get; init; }
}
