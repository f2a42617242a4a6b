/*
 * Maps an XML element named Sync to an immutable record. Each child element, such as Containers,
 * Lists or Tables, becomes one typed property, and the Type attribute becomes a string. Element
 * and attribute names are set explicitly, so renaming a property does not change the XML names it
 * matches. No property gets a default, so a missing element leaves its property null.
 */
using System;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData
{
	[XmlRoot(ElementName = "Sync")]
	public record Sync : DisplayRecord
	{
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create the record.
		/// </summary>
		public Sync() { }

		[XmlElement(ElementName = "BLFLMapping")]
		public BLFLMapping BLFLMapping { init; get; }

		[XmlElement(ElementName = "Commentaries")]
		public Commentaries Commentaries { init; get; }

		[XmlElement(ElementName = "Containers")]
		public Containers Containers { init; get; }

		[XmlElement(ElementName = "CriticalDates")]
		public CriticalDates CriticalDates { init; get; }

		[XmlElement(ElementName = "CriticalDateSchemes")]
		public CriticalDateSchemes CriticalDateSchemes { init; get; }

		[XmlElement(ElementName = "FieldTranslations")]
		public FieldTranslations FieldTranslations { init; get; }

		[XmlElement(ElementName = "InfoList")]
		public InfoList InfoList { init; get; }

		[XmlElement(ElementName = "Lists")]
		public Lists Lists { init; get; }

		[XmlElement(ElementName = "MatterCategories")]
		public MatterCategories MatterCategories { init; get; }

		[XmlElement(ElementName = "Precedents")]
		public Precedents Precedents { init; get; }

		[XmlElement(ElementName = "Providers")]
		public Providers Providers { init; get; }

		[XmlElement(ElementName = "Tables")]
		public Tables Tables { init; get; }

		[XmlElement(ElementName = "WordTemplates")]
		public WordTemplates WordTemplates { init; get; }

		/// <summary>
		/// Read from an attribute on the Sync element itself, not from a child element.
		/// </summary>
		[XmlAttribute(AttributeName = "Type")]
		public string Type { init; get; }
	}
}
