/*
 * Records that XmlSerializer maps to and from an admin XML document. A Tables root holds repeated
 * Table entries, and each Table may carry an ApiHost that lists Host elements. WordTemplates is a
 * separate root listing Template entries. Every value stays as a raw string, with no parsing into
 * numbers or flags.
 */
using System.Xml.Serialization;

#pragma warning disable CA1709 // Wrong casing per XML schema

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

/// <summary>
/// Table implements IDeleteCode through its DeleteCode property. Values such as Singleton and
/// LegalRates are kept as text exactly as they appear in the XML.
/// </summary>
[XmlRoot(ElementName = "Table")]
public record Table : DisplayRecord
    , IDeleteCode {

    [XmlElement(ElementName = "ApiHost")]
    public ApiHost? ApiHost { get; init; }

    [XmlElement(ElementName = "ApiEndpoint")]
    public string? ApiEndpoint { get; init; }

    [XmlElement(ElementName = "ApiSchema")]
    public string? ApiSchema { get; init; }

    /// <summary>
    /// Version elements sit directly under Table with no wrapper element, and each one becomes one
    /// list entry.
    /// </summary>
    [XmlElement(ElementName = "Version")]
    public List<string>? Version { get; init; }

    [XmlAttribute(AttributeName = "ClassName")]
    public string? ClassName { get; init; }

    /// <summary>
    /// XmlText captures any loose text inside the Table element, alongside its child elements.
    /// </summary>
    [XmlText]
    public string? Text { get; init; }

    [XmlElement(ElementName = "TableId")]
    public string? TableId { get; init; }

    [XmlElement(ElementName = "Name")]
    public string? Name { get; init; }

    [XmlElement(ElementName = "DocName")]
    public string? DocName { get; init; }

    [XmlElement(ElementName = "JSName")]
    public string? JSName { get; init; }

    [XmlElement(ElementName = "BasedOnCard")]
    public string? BasedOnCard { get; init; }

    [XmlElement(ElementName = "LegalRates")]
    public string? LegalRates { get; init; }

    [XmlElement(ElementName = "APITable")]
    public string? APITable { get; init; }

    [XmlElement(ElementName = "Singleton")]
    public string? Singleton { get; init; }

    [XmlElement(ElementName = "TableType")]
    public string? TableType { get; init; }

    [XmlElement(ElementName = "CardType")]
    public string? CardType { get; init; }

    [XmlElement(ElementName = "DeleteCode")]
    public string? DeleteCode { get; init; }

    [XmlElement(ElementName = "DeleteDescription")]
    public string? DeleteDescription { get; init; }

    /// <summary>
    /// The base record builds its display first, then Name is appended as data and TableType as
    /// type, and the chained builder is returned.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name)
        .Type.Add(TableType);

    }

[XmlRoot(ElementName = "Host")]
public record Host : DisplayRecord {

    /// <summary>
    /// Name reads the lowercase host attribute, not a child element.
    /// </summary>
    [XmlAttribute(AttributeName = "host")]
    public string? Name { get; init; }

    [XmlAttribute(AttributeName = "env")]
    public string? Env { get; init; }

    }

[XmlRoot(ElementName = "ApiHost")]
public record ApiHost : DisplayRecord {

    /// <summary>
    /// Name holds the nested Host elements, while Host holds ApiHost's own host attribute.
    /// </summary>
    [XmlElement(ElementName = "Host")]
    public List<Host>? Name { get; init; }

    [XmlAttribute(AttributeName = "host")]
    public string? Host { get; init; }

    [XmlText]
    public string? Description { get; init; }

    }

[XmlRoot(ElementName = "Tables")]
public record Tables : DisplayRecord {

    [XmlElement(ElementName = "Table")]
    public List<Table>? Table { get; init; }

    /// <summary>
    /// Version here is a single attribute on the root, unlike Table's repeated Version elements.
    /// </summary>
    [XmlAttribute(AttributeName = "Version")]
    public string? Version { get; init; }

    [XmlText]
    public string? Text { get; init; }

    }

[XmlRoot(ElementName = "Template")]
public record Template : DisplayRecord {

    [XmlAttribute(AttributeName = "USN")]
    public string? USN { get; init; }

    [XmlAttribute(AttributeName = "Code")]
    public string? Code { get; init; }

    [XmlAttribute(AttributeName = "Id")]
    public string? Id { get; init; }

    }

[XmlRoot(ElementName = "WordTemplates")]
public record WordTemplates : DisplayRecord {

    /// <summary>
    /// Template elements sit directly under WordTemplates, and each carries only the USN, Code and
    /// Id attributes.
    /// </summary>
    [XmlElement(ElementName = "Template")]
    public List<Template>? Template { get; init; }

    }
