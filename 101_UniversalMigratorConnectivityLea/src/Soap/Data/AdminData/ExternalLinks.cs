/*
 * Maps an XML ExternalLinks element to an immutable record that holds every ExternalLink child in
 * one list. Record text output, hashing and equality are layered over DisplayRecord.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "ExternalLinks")]
public record ExternalLinks : DisplayRecord
{
  private readonly List<ExternalLink> externalLink;

  [XmlElement(ElementName = "ExternalLink")]
  public List<ExternalLink> ExternalLink
  {
    get => externalLink;
    init => externalLink = value;
  }

  public override string ToString()
  {
    var builder = new StringBuilder();
    builder.Append("ExternalLinks");
    builder.Append(" { ");
    if (PrintMembers(builder))
      builder.Append(' ');

    builder.Append('}');
    return builder.ToString();
  }

  /// <summary>
  /// Adds ", " only when the base reports that it printed something. The list is appended through
  /// object.ToString, which for a List gives its type name, not the links it contains.
  /// </summary>
  protected override bool PrintMembers(StringBuilder builder)
  {
    if (base.PrintMembers(builder))
      builder.Append(", ");

    builder.Append("ExternalLink");
    builder.Append(" = ");
    builder.Append((object?) this.ExternalLink);
    return true;
  }

  public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<List<ExternalLink>>.Default.GetHashCode(externalLink);

  public virtual bool Equals(ExternalLinks? other) => (object) this == (object?) other || base.Equals((DisplayRecord?) other) && EqualityComparer<List<ExternalLink>>.Default.Equals(externalLink, other!.externalLink);

  /// <summary>
  /// With-expressions use this constructor. The clone points at the same list, so adding to it
  /// through either record shows in both.
  /// </summary>
  protected ExternalLinks(ExternalLinks original)
    : base((DisplayRecord) original)
    => externalLink = original.externalLink;


  public ExternalLinks()
  {
  }
}
