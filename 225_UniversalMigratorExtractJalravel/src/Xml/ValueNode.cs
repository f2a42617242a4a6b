/*
 * Binds an element's value attribute to Value and shows that text in the debugger display.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.Jalravel.Xml;

public record ValueNode : DisplayRecord {
	[XmlAttribute(
		AttributeName = "value")]
	public string Value {
		get;
		init;
	} = null!;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Value);
	}
}
