/*
 * Holds the fields shared by precedent records read from a Precedent XML element, and leaves the
 * concrete types to derive from this abstract record. Most values are nullable strings, but
 * SortOrder and DoNotExportByLawyers are value types, so a missing element leaves 0 or false.
 * Parent, matter-type and shortcut links are plain id strings rather than nested objects. The
 * debugger display shows Type and Name instead of the id.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles;

[XmlRoot(ElementName = "Precedent")]
public abstract record PrecedentBase : DisplayRecord, IDeleteCode
{
    [XmlElement(ElementName = "PrecedentId")]
    public string? PrecedentId { get; init; }

    [XmlElement(ElementName = "Class")]
    public string? Class { get; init; }

    /// <inheritdoc />
    [XmlElement(ElementName = "DeleteCode")]
    public string? DeleteCode { get; init; }

    [XmlElement(ElementName = "DeleteDescription")]
    public string? DeleteDescription { get; init; }

    [XmlElement(ElementName = "Code")]
    public string? Code { get; init; }

    [XmlElement(ElementName = "Name")]
    public string? Name { get; init; }

    [XmlElement(ElementName = "Parent_PrecedentId")]
    public string? ParentPrecedentId { get; init; }

    [XmlElement(ElementName = "MatterType_MatterTypeId")]
    public string? MatterTypeMatterTypeId { get; init; }

    [XmlElement(ElementName = "Shortcut_PrecedentId")]
    public string? ShortcutPrecedentId { get; init; }

    [XmlElement(ElementName = "Type")]
    public string? Type { get; init; }

    [XmlElement(ElementName = "FormNumber")]
    public string? FormNumber { get; init; }

    /// <summary>
    /// A SortOrder element that is present but not numeric makes deserialization throw instead of
    /// yielding null.
    /// </summary>
    [XmlElement(ElementName = "SortOrder")]
    public long SortOrder { get; init; }

    [XmlElement(ElementName = "Locked")]
    public string? Locked { get; init; }

    [XmlElement(ElementName = "CommentaryId")]
    public object? CommentaryId { get; init; }

    [XmlElement(ElementName = "URL")]
    public string? URL { get; init; }

    /// <summary>
    /// Parsed in the XML Schema boolean form, so "true", "false", "1" and "0" are accepted.
    /// </summary>
    [XmlElement(ElementName = "DoNotExportByLawyers")]
    public bool DoNotExportByLawyers { get; init; }

    [XmlElement(ElementName = "Notification")]
    public string? Notification { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder? Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type).Data.Add(Name);

    /// <summary>
    /// Protected because the record is abstract, so only derived records call it during their own
    /// construction.
    /// </summary>
    protected PrecedentBase() { }
}
