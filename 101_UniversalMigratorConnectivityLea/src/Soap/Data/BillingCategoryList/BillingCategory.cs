/*
 * Binds one BillingCategory element's id and name, and shows the name in debugger output.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.BillingCategoryList;

[XmlRoot(ElementName = "BillingCategory")]
public record BillingCategory : DisplayRecord
{
    [XmlElement(ElementName = "BillingCategoryId")]
    public string BillingCategoryId { get; init; }
    [XmlElement(ElementName = "BillingCategoryName")]
    public string BillingCategoryName { get; init; }

    /// <summary>
    /// Takes the builder the base record returns and adds the category name to its Data section.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(BillingCategoryName);
    }
}
