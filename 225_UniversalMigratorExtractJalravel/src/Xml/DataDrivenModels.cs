/*
 * Maps an XML ddmodels root to a record whose Models list holds its ddmodel children.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.Jalravel.Xml;

[XmlRoot(
	ElementName = "ddmodels")]
public record DataDrivenModels : DisplayRecord {
	[XmlElement(
		ElementName = "ddmodel")]
	public List<DataDrivenModel> Models {
		get;
		init;
	} = null!;
}
