/*
 * Defines the XML shape of one card so XmlSerializer can map each child element, matched by the
 * names in the XmlElement attributes, onto an init-only property. Nested wrapper records hold
 * addresses, phone numbers, persons, bank details and documents. Every property is nullable, so an
 * element missing from the payload leaves its property null after deserialization. The record also
 * appends its FullName to the debugger display that DisplayRecord builds.
 */
using System.Xml.Serialization;

using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SharedXml;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;

/// <summary>
/// XmlRoot takes effect only when a Card is the document root; where a Card is nested, the
/// containing member's XmlElement name decides the element name instead.
/// </summary>
[XmlRoot(ElementName = "Card")]
public record Card 
    : DisplayRecord,
    IDeleteCode
{
    [XmlElement(ElementName = "Version")]
    public Version? Version { get; init { field = value; } }

    [XmlElement(ElementName = "CardId")]
    public string? CardId { get; init { field = value; } }

    [XmlElement(ElementName = "CardNumber")]
    public string? CardNumber { get; init { field = value; } }

    [XmlElement(ElementName = "ArchiveKey")]
    public string? ArchiveKey { get; init { field = value; } }

    [XmlElement(ElementName = "Prefix")]
    public string? Prefix { get; init { field = value; } }

    [XmlElement(ElementName = "FirstName")]
    public string? FirstName { get; init { field = value; } }

    [XmlElement(ElementName = "MiddleName")]
    public string? MiddleName { get; init { field = value; } }

    [XmlElement(ElementName = "LastName")]
    public string? LastName { get; init { field = value; } }
    
    [XmlElement(ElementName = "DeleteCode")]
    public string? DeleteCode { get; init { field = value; } }

    [XmlElement(ElementName = "Fields")]
    public SharedFields? Fields { get; init { field = value; } }

    [XmlElement(ElementName = "ShortName")]
    public string? ShortName { get; init { field = value; } }
    
    [XmlElement(ElementName = "FullName")]
    public string? FullName { get; init { field = value; } }
    
    /// <summary>
    /// Type and IsSupplier are kept as raw text, not parsed into flags or enums, so whatever the
    /// service sends is stored as-is, and an empty element becomes an empty string.
    /// </summary>
    [XmlElement(ElementName = "Type")]
    public string? Type { get; init { field = value; } }

    [XmlElement(ElementName = "IsSupplier")]
    public string? IsSupplier { get; init { field = value; } }

    [XmlElement(ElementName = "TitleType")]
    public string? TitleType { get; init { field = value; } }

    [XmlElement(ElementName = "Title")]
    public string? Title { get; init { field = value; } }

    [XmlElement(ElementName = "SalutationTitleType")]
    public string? SalutationTitleType { get; init { field = value; } }

    [XmlElement(ElementName = "SalutationTitle")]
    public string? SalutationTitle { get; init { field = value; } }

    [XmlElement(ElementName = "Description")]
    public string? Description { get; init { field = value; } }

    [XmlElement(ElementName = "Comments")]
    public string? Comments { get; init { field = value; } }

    [XmlElement(ElementName = "CompanyName")]
    public string? CompanyName { get; init { field = value; } }

    [XmlElement(ElementName = "TradingName")]
    public string? TradingName { get; init { field = value; } }

    [XmlElement(ElementName = "SoleDirector")]
    public string? SoleDirector { get; init { field = value; } }

    /// <summary>
    /// The numbered email and phone type fields are fixed scalar elements, so an extra numbered
    /// element with no matching property here is skipped during deserialization.
    /// </summary>
    [XmlElement(ElementName = "EmailType1")]
    public string? EmailType1 { get; init { field = value; } }

    [XmlElement(ElementName = "EmailType2")]
    public string? EmailType2 { get; init { field = value; } }

    [XmlElement(ElementName = "PhoneType1")]
    public string? PhoneType1 { get; init { field = value; } }

    [XmlElement(ElementName = "PhoneType2")]
    public string? PhoneType2 { get; init { field = value; } }

    [XmlElement(ElementName = "PhoneType3")]
    public string? PhoneType3 { get; init { field = value; } }

    /// <summary>
    /// Tax and registration numbers are strings, so leading zeros and any spacing in the source
    /// text are kept unchanged.
    /// </summary>
    [XmlElement(ElementName = "IRDNumber")]
    public string? IRDNumber { get; init { field = value; } }

    [XmlElement(ElementName = "TaxCountry")]
    public string? TaxCountry { get; init { field = value; } }

    [XmlElement(ElementName = "ABN")]
    public string? ABN { get; init { field = value; } }

    [XmlElement(ElementName = "ACN")]
    public string? ACN { get; init { field = value; } }

    [XmlElement(ElementName = "ACNType")]
    public string? ACNType { get; init { field = value; } }

    [XmlElement(ElementName = "RegOffice")]
    public RegOffice? RegOffice { get; init { field = value; } }

    /// <summary>
    /// JSON and Trustees are typed as object, so their content is not bound to a specific record
    /// type, and callers must inspect whatever instance the serializer produces.
    /// </summary>
    [XmlElement(ElementName = "JSON")]
    public object? JSON { get; init { field = value; } }

    [XmlElement(ElementName = "BankAccount")]
    public BankAccount? BankAccount { get; init { field = value; } }

    /// <summary>
    /// Current and future addresses come from separate elements with their own wrapper types, so
    /// the two sets are never merged into one collection.
    /// </summary>
    [XmlElement(ElementName = "Addresses")]
    public Addresses? Addresses { get; init { field = value; } }

    [XmlElement(ElementName = "FutureAddresses")]
    public FutureAddresses? FutureAddresses { get; init { field = value; } }

    [XmlElement(ElementName = "WebAddresses")]
    public WebAddresses? WebAddresses { get; init { field = value; } }

    [XmlElement(ElementName = "PhoneNumbers")]
    public PhoneNumbers? PhoneNumbers { get; init { field = value; } }

    [XmlElement(ElementName = "Trustees")]
    public object? Trustees { get; init { field = value; } }

    /// <summary>
    /// Persons is a wrapper element; its repeated Person children are bound by PersonRecords.
    /// </summary>
    [XmlElement(ElementName = "Persons")]
    public PersonRecords? Persons { get; init { field = value; } }
    
    [XmlElement(ElementName = "DocList")]
    public DocList? DocList { get; init { field = value; } }
    
    /// <summary>
    /// Keeps whatever the base record adds to the display and appends FullName after it, passing
    /// null when the card has no FullName; the builder returned from Data.Add is handed back for
    /// further chaining.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);
}
