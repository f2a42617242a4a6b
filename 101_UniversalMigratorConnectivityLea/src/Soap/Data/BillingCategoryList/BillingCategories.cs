/*
 * Wraps the repeated BillingCategory elements into one list; the Sync record in this namespace
 * holds it as its child.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.BillingCategoryList;

[XmlRoot(ElementName = "BillingCategories")]
public record BillingCategories : DisplayRecord
{
    [XmlElement(ElementName = "BillingCategory")]
    public List<BillingCategory> BillingCategory { get; init; }
}
