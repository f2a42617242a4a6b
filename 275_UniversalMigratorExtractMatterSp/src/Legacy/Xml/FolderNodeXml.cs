/*
 * Maps one XML node element onto a folder record; its attributes give the id, code, system and
 * wallet text. Nested node elements deserialize into Children, so a single type describes a folder
 * tree of any depth.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.MatterSphere.Legacy.Xml;

[XmlRoot("node")]
public record FolderNodeXml : DisplayRecord
{
  [XmlAttribute("SystemID")]
  public String? SystemId { get; init; }

  [XmlAttribute("system")]
  public String? System { get; init; }

  [XmlAttribute("FolderCode")]
  public String? FolderReferenceCode { get; init; }

  [XmlAttribute("FolderGUID")]
  public String? FolderId { get; init; }

  [XmlAttribute("DocWallets")]
  public String? DocWallets { get; init; }

  [XmlElement("node")]
  public List<FolderNodeXml>? Children { get; init; }

  /// <summary>
  /// Debugger text shows the folder GUID, the folder code and the number of direct sub-folders.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
      .Id.Add(FolderId)
      .Data.Add(FolderReferenceCode)
      .Postfix.AddCount<FolderNodeXml>(Children, "sub-folders");
}
