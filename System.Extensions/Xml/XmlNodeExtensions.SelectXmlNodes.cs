namespace System.Xml;

public static class XmlNodeExtensions
{
	/// <summary>
	/// The nodes that the XPath expression selects below the node, in document order, as a
	/// sequence; none when it selects nothing.
	/// </summary>
	public static IEnumerable<XmlNode> SelectXmlNodes(this XmlNode This, string XPath)
		=> This.SelectNodes(XPath)?.Cast<XmlNode>() ?? [];
}
