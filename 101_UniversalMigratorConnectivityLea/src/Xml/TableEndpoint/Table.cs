/*
 * Maps a table definition read as XML onto an immutable record that XmlSerializer fills from a
 * Table element. Child elements become properties, and Version, JsFile and ClassName come from the
 * element's own attributes. The record also serves as an IDeleteCode and, in the debugger, shows
 * the table by its Name.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006

namespace UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint
{
	/// <summary>
	/// The root name only applies when a Table is the top element being read; when nested, the
	/// enclosing member's attribute decides the element name.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute(ElementName="Table")]
	public record Table : System.DisplayRecord, UniversalMigrator.Connectivity.LeapDesktop.Soap.IDeleteCode
	{
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "TableId")]
		public string TableId { get; init; }

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "Name")]
		public string Name { get; init; }

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "DocName")]
		public string DocName { get; init; }

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "JSName")]
		public string JSName { get; init; }

		/// <summary>
		/// XmlSerializer reads these flags as xs:boolean, so "true", "false", "1" and "0" are
		/// accepted, while an empty or other value makes deserialization throw.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "BasedOnCard")]
		public bool BasedOnCard { get; init; }

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "LegalRates")]
		public bool LegalRates { get; init; }
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "APITable")]
		public bool APITable { get; init; }
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "Singleton")]
		public bool Singleton { get; init; }
		
		/// <summary>
		/// Being typed as object, this and the other object members keep whatever untyped content
		/// the serializer produces rather than a parsed value.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "ContentApp")]
		public object ContentApp { get; init; }

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "TableType")]
		public string TableType { get; init; }
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "CardType")]
		public object CardType { get; init; }

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "DeleteCode")]
		public string DeleteCode { get; init; }

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "Description")]
		public string Description { get; init; }

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "DescriptionFieldId")]
		public string DescriptionFieldId { get; init; }

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "DeleteDescription")]
		public object DeleteDescription { get; init; }
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "ApiHost")]
		public object ApiHost { get; init; }
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "ApiEndpoint")]
		public object ApiEndpoint { get; init; }
		
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "ApiSchema")]
		public object ApiSchema { get; init; }

		/// <summary>
		/// Fields and Layouts are parsed by their own serializable types and stay null when their
		/// element is absent.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName = "Fields")]
		public Fields Fields { get; init; }

		[System.Xml.Serialization.XmlElementAttribute(ElementName = "Layouts")]
		public Layouts Layouts { get; init; }

		/// <summary>
		/// These three come from attributes on the Table element itself, not from child elements.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Version")]
		public string Version { get; init; }

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="JsFile")]
		public string JsFile { get; init; }

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ClassName")]
		public string ClassName { get; init; }
		
		/// <summary>
		/// Collects any character data written directly inside the Table element between its
		/// children.
		/// </summary>
		[System.Xml.Serialization.XmlTextAttribute()]
		public string Text { get; init; }

		/// <summary>
		/// Adds Name after whatever the base record puts in the debugger display.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
