/*
 * Collects the repeated MatterCategory children of a MatterCategories root into one list, with no
 * wrapper element in between.
 */
using System.Xml.Serialization;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "MatterCategories")]
public record MatterCategories
	: DisplayRecord
{
	[XmlElement(ElementName = "MatterCategory")]
	public List<AdminData.MatterCategory> MatterCategory
	{
		get; init;
	}
}
