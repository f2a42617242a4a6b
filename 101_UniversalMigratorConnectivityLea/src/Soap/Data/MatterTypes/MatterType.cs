/*
 * Maps a matter-type XML element onto an immutable record that XmlSerializer fills by element
 * name, with Version read from an attribute on the root rather than from a child element. Scalar
 * fields stay as nullable strings, so an absent element leaves its property null instead of
 * failing. Nested sections such as the title, cards, tables, states and guides are bound to their
 * own types. The record also takes part in the shared delete-code contract and adds its id and
 * name to the debugger display built by its base.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;

[XmlRoot(ElementName = "MatterType")]
public record MatterType : DisplayRecord, IDeleteCode
{
    [XmlElement(ElementName = "MatterTypeId")]
    public string? MatterTypeId { get; init; }

    /// <inheritdoc />
    [XmlElement(ElementName = "DeleteCode")]
    public string? DeleteCode { get; init; }

    /// <summary>
    /// Left as object, like GuideRoleOverrides, so no specific shape is imposed on this element's
    /// content.
    /// </summary>
    [XmlElement(ElementName = "DeleteDescription")]
    public object? DeleteDescription { get; init; }

    [XmlElement(ElementName = "Name")]
    public string? Name { get; init; }

    [XmlElement(ElementName = "Type")]
    public string? Type { get; init; }

    [XmlElement(ElementName = "ParentId")]
    public string? ParentId { get; init; }

    [XmlElement(ElementName = "Shortcut")]
    public string? Shortcut { get; init; }

    [XmlElement(ElementName = "CriticalDateScheme")]
    public string? CriticalDateScheme { get; init; }

    [XmlElement(ElementName = "Application")]
    public string? Application { get; init; }

    /// <summary>
    /// The element name keeps its underscore and must match the XML exactly; only the C# property
    /// name drops it.
    /// </summary>
    [XmlElement(ElementName = "MatterCategory_MatterCategoryId")]
    public string? MatterCategoryMatterCategoryId { get; init; }

    [XmlElement(ElementName = "IsTimeRecorded")]
    public string? IsTimeRecorded { get; init; }

    [XmlElement(ElementName = "Title")]
    public Title? Title { get; init; }

    [XmlElement(ElementName = "SubstitutionTables")]
    public SubstitutionTables? SubstitutionTables { get; init; }

    [XmlElement(ElementName = "Cards")]
    public Cards? Cards { get; init; }

    [XmlElement(ElementName = "DefinableTables")]
    public DefinableTables? DefinableTables { get; init; }

    [XmlElement(ElementName = "States")]
    public States? States { get; init; }

    [XmlElement(ElementName = "Guides")]
    public Guides? Guides { get; init; }

    [XmlElement(ElementName = "GuideRoleOverrides")]
    public object? GuideRoleOverrides { get; init; }

    [XmlElement(ElementName = "Description")]
    public string? Description { get; init; }

    [XmlElement(ElementName = "CustomDescription")]
    public CustomDescription? CustomDescription { get; init; }

    /// <summary>
    /// Read from an attribute of the MatterType element itself, not from a child element.
    /// </summary>
    [XmlAttribute(AttributeName = "Version")]
    public string? Version { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder? Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(MatterTypeId).Data.Add(Name);

#pragma warning disable CS8618
    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to create the record before it sets
    /// the properties.
    /// </summary>
    public MatterType() { }
#pragma warning restore CS8618
}
