/*
 * Maps an XML InfoList element to an immutable record that collects its repeated Info children,
 * its Version attribute and any text directly inside the element. Record text output, hashing and
 * equality are layered over DisplayRecord.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "InfoList")]
public record InfoList : DisplayRecord
{
  private readonly List<Info> info;
  private readonly string? version;
  private readonly string? text;

  /// <summary>
  /// Info children sit directly under InfoList with no wrapping element, and each one becomes one
  /// entry in the list.
  /// </summary>
  [XmlElement(ElementName = "Info")]
  public List<Info> Info
  {
    get => info;
    init => info = value;
  }

  [XmlAttribute(AttributeName = "Version")]
  public string? Version
  {
    get => version;
    init => version = value;
  }

  /// <summary>
  /// XmlText binds character data that sits directly in InfoList, outside any child element, so
  /// loose text around the Info elements is kept here.
  /// </summary>
  [XmlText]
  public string? Text
  {
    get => text;
    init => text = value;
  }

  public override string ToString()
  {
    var builder = new StringBuilder();
    builder.Append("InfoList");
    builder.Append(" { ");
    if (PrintMembers(builder))
      builder.Append(' ');

    builder.Append('}');
    return builder.ToString();
  }

  protected override bool PrintMembers(StringBuilder builder)
  {
    if (base.PrintMembers(builder))
      builder.Append(", ");

    builder.Append("Info");
    builder.Append(" = ");
    builder.Append((object?) this.Info);
    builder.Append(", ");
    builder.Append("Version");
    builder.Append(" = ");
    builder.Append((object?) Version);
    builder.Append(", ");
    builder.Append("Text");
    builder.Append(" = ");
    builder.Append((object?) Text);
    return true;
  }

  public override int GetHashCode() => ((base.GetHashCode() * -1521134295 + EqualityComparer<List<Info>>.Default.GetHashCode(info)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(version!)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(text!);

  /// <summary>
  /// The Info lists match only when both records hold the same list object. Version and Text then
  /// compare as strings by value.
  /// </summary>
  public virtual bool Equals(InfoList? other) => (object) this == (object?) other || base.Equals((DisplayRecord?) other) && EqualityComparer<List<Info>>.Default.Equals(info, other!.info) && EqualityComparer<string>.Default.Equals(version, other.version) && EqualityComparer<string>.Default.Equals(text, other.text);

  protected InfoList(InfoList original)
    : base((DisplayRecord) original)
  {
    info = original.info;
    version = original.version;
    text = original.text;
  }


  public InfoList()
  {
  }
}
