/*
 * Describes the "Matter" XML element so that XmlSerializer can fill it, with nested elements
 * mapped onto their own types and leaf values kept as raw strings. Every property is init-only, so
 * an instance is built once during deserialization and not changed afterwards. Being a record, two
 * instances compare equal when all their property values are equal.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

/// <summary>
/// XmlRoot sets the element name expected when a Matter is read as the document root, whatever name
/// the class is given.
/// </summary>
[XmlRoot("Matter")]
public record Matter : DisplayRecord, IDeleteCode
{
    /// <summary>
    /// The null! default only silences nullable warnings: when an element is absent from the XML,
    /// the property stays null at runtime.
    /// </summary>
    [XmlElement("Version")]
    public Version Version { get; init; } = null!;

    [XmlElement("DefinableTables")]
    public DefinableTables DefinableTables { get; init; } = null!;

    [XmlElement("Comments")]
    public Comments Comments { get; init; } = null!;

    [XmlElement("File")]
    public File File { get; init; } = null!;

    /// <summary>
    /// The XML name contains an underscore, while the C# property drops it, so this attribute is
    /// what links the two.
    /// </summary>
    [XmlElement("MatterType_MatterTypeId")]
    public string MatterTypeMatterTypeId { get; init; } = null!;

    [XmlElement("DeleteCode")]
    public string DeleteCode { get; init; } = null!;

    [XmlElement("NoFileCreated")]
    public string NoFileCreated { get; init; } = null!;

    [XmlElement("Financial")]
    public Financial Financial { get; init; } = null!;

    [XmlElement("DataVersion")]
    public string DataVersion { get; init; } = null!;

    [XmlElement("Type")]
    public string Type { get; init; } = null!;

    [XmlElement("State")]
    public string State { get; init; } = null!;

    [XmlElement("Title")]
    public Title Title { get; init; } = null!;

    [XmlElement("Substitution")]
    public Substitution Substitution { get; init; } = null!;

    [XmlElement("CustomDescription")]
    public string CustomDescription { get; init; } = null!;

    [XmlElement("CriticalDates")]
    public CriticalDates CriticalDates { get; init; } = null!;

    [XmlElement("Status")]
    public string Status { get; init; } = null!;

    /// <summary>
    /// Percentages, amounts and flags are kept as text, so empty or unexpected content does not
    /// fail deserialization and callers must parse these values themselves.
    /// </summary>
    [XmlElement("PercentageComplete")]
    public string PercentageComplete { get; init; } = null!;

    [XmlElement("Staff")]
    public Staff Staff { get; init; } = null!;

    /// <summary>
    /// Because this property is typed object, no model type is applied to the element's content.
    /// </summary>
    [XmlElement("Referrer")]
    public object Referrer { get; init; } = null!;

    [XmlElement("WorkObtained")]
    public string WorkObtained { get; init; } = null!;

    [XmlElement("InvoiceFixed")]
    public string InvoiceFixed { get; init; } = null!;

    [XmlElement("InvoiceFixedAmount")]
    public string InvoiceFixedAmount { get; init; } = null!;

    [XmlElement("FilemanStatus")]
    public object FilemanStatus { get; init; } = null!;

    [XmlElement("ReferrerCard")]
    public ReferrerCard ReferrerCard { get; init; } = null!;

    [XmlElement("DebtorNote")]
    public string DebtorNote { get; init; } = null!;

    [XmlElement("ReportingGroupId")]
    public string ReportingGroupId { get; init; } = null!;

    [XmlElement("BillingCategoryId")]
    public string BillingCategoryId { get; init; } = null!;

    [XmlElement("TaxFree")]
    public string TaxFree { get; init; } = null!;

    [XmlElement("Description")]
    public Description Description { get; init; } = null!;

    [XmlElement("MatterId")]
    public string MatterId { get; init; } = null!;

    [XmlElement("DebtorCard")]
    public string DebtorCard { get; init; } = null!;

    [XmlElement("IsCurrent")]
    public string IsCurrent { get; init; } = null!;

    [XmlElement("ACL")]
    public ACL ACL { get; init; } = null!;

    [XmlElement("CustomFields")]
    public CustomFields CustomFields { get; init; } = null!;

    [XmlElement("Calculations")]
    public Calculations Calculations { get; init; } = null!;

    /// <summary>
    /// The property name differs from its type, MatterCards, but the element name still comes from
    /// the attribute.
    /// </summary>
    [XmlElement("Cards")]
    public MatterCards Cards { get; init; } = null!;

    [XmlElement("Archive")]
    public Archive Archive { get; init; } = null!;
}
