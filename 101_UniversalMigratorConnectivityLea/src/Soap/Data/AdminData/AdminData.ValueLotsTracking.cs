/*
 * Maps three XML elements onto immutable records for XmlSerializer. Value and Lots carry the same
 * eight string attributes, and Value also holds a type attribute and the element's inner text.
 * Tracking reads Name and URL from child elements. The records share no state and need no call
 * order.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

/// <summary>
/// XmlRoot names the element only when Value is the document root; when nested, the containing
/// property's mapping sets the element name.
/// </summary>
[XmlRoot(ElementName = "Value")]
public record Value : DisplayRecord
{
	/// <summary>
	/// An attribute missing from the XML leaves its property null rather than an empty string.
	/// </summary>
	[XmlAttribute(AttributeName = "ACT")]
	public string ACT { get; init; }
	[XmlAttribute(AttributeName = "NSW")]
	public string NSW { get; init; }
	[XmlAttribute(AttributeName = "NT")]
	public string NT { get; init; }
	[XmlAttribute(AttributeName = "QLD")]
	public string QLD { get; init; }
	[XmlAttribute(AttributeName = "SA")]
	public string SA { get; init; }
	[XmlAttribute(AttributeName = "TAS")]
	public string TAS { get; init; }
	[XmlAttribute(AttributeName = "VIC")]
	public string VIC { get; init; }
	[XmlAttribute(AttributeName = "WA")]
	public string WA { get; init; }
	[XmlAttribute(AttributeName = "type")]
	public string Type { get; init; }
	/// <summary>
	/// XmlText takes the element's character content; for example, &lt;Value
	/// type="x"&gt;12&lt;/Value&gt; gives Type "x" and Text "12".
	/// </summary>
	[XmlText]
	public string Text { get; init; }
}

/// <summary>
/// Lots has no type or text member, so any content inside a Lots element is not captured.
/// </summary>
[XmlRoot(ElementName = "Lots")]
public record Lots : DisplayRecord
{
	[XmlAttribute(AttributeName = "ACT")]
	public string ACT { get; init; }
	[XmlAttribute(AttributeName = "NSW")]
	public string NSW { get; init; }
	[XmlAttribute(AttributeName = "NT")]
	public string NT { get; init; }
	[XmlAttribute(AttributeName = "QLD")]
	public string QLD { get; init; }
	[XmlAttribute(AttributeName = "SA")]
	public string SA { get; init; }
	[XmlAttribute(AttributeName = "TAS")]
	public string TAS { get; init; }
	[XmlAttribute(AttributeName = "VIC")]
	public string VIC { get; init; }
	[XmlAttribute(AttributeName = "WA")]
	public string WA { get; init; }
}

[XmlRoot(ElementName = "Tracking")]
public record Tracking : DisplayRecord
{
	/// <summary>
	/// Name and URL come from child elements rather than attributes, unlike the other two records.
	/// </summary>
	[XmlElement(ElementName = "Name")]
	public string Name { get; init; }
	[XmlElement(ElementName = "URL")]
	public string URL { get; init; }
}
