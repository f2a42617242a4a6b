/*
 * Maps a TreeView XML document whose node element is the top folder.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.MatterSphere.Legacy.Xml;

[XmlRoot("TreeView")]
public record FolderTreeXml : DisplayRecord
{
  [XmlElement("node")]
  public FolderNodeXml Root { get; init; }
}
