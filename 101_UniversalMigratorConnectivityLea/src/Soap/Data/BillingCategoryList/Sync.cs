/*
 * Reads the Sync root of a billing category list: the Type attribute and an optional
 * BillingCategories child, which stays null when absent.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.BillingCategoryList;

[XmlRoot(ElementName="Sync")]
public record Sync : DisplayRecord
{
    [XmlElement(ElementName = "BillingCategories")]
    public BillingCategories? BillingCategories { get; init; }
    [XmlAttribute(AttributeName = "Type")]
    public string Type { get; init; }
}
