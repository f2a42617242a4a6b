// Namespaces that the agents import with a using of their own but take nothing from; each marker
// only makes its namespace exist.

namespace System.Xml.ApplicationExtensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.Xml.XDocumentExtensions
{
	internal static class NamespaceMarker
	{
	}
}

namespace System.Xml.XmlDocumentExtensions
{
	internal static class NamespaceMarker
	{
	}
}
