/*
 * Maps an XML ExternalLink element to an immutable record with any number of URL string children
 * and one optional Internal string child. Text output, hashing and equality each run the
 * DisplayRecord part first, then these two fields in declaration order.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "ExternalLink")]
public record ExternalLink : DisplayRecord
{
  private readonly List<string> url;
  private readonly string? @internal;

  /// <summary>
  /// XmlElement sits on a list here, so each URL value is read or written as its own sibling URL
  /// element, with no wrapping element around them.
  /// </summary>
  [XmlElement(ElementName = "URL")]
  public List<string> URL
  {
    get => url;
    init => url = value;
  }

  [XmlElement(ElementName = "Internal")]
  public string? Internal
  {
    get => @internal;
    init => @internal = value;
  }

  public override string ToString()
  {
    var builder = new StringBuilder();
    builder.Append("ExternalLink");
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

    builder.Append("URL");
    builder.Append(" = ");
    builder.Append((object?) URL);
    builder.Append(", ");
    builder.Append("Internal");
    builder.Append(" = ");
    builder.Append((object?) Internal);
    return true;
  }

  public override int GetHashCode() => (base.GetHashCode() * -1521134295 + EqualityComparer<List<string>>.Default.GetHashCode(url)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(@internal!);

  /// <summary>
  /// The URL list is compared with List's own Equals, which checks reference identity. Two links
  /// with separate lists of equal strings are therefore unequal, while Internal compares by string
  /// value.
  /// </summary>
  public virtual bool Equals(ExternalLink? other) => (object) this == (object?) other || base.Equals((DisplayRecord?) other) && EqualityComparer<List<string>>.Default.Equals(url, other!.url) && EqualityComparer<string>.Default.Equals(@internal, other.@internal);

  protected ExternalLink(ExternalLink original)
    : base((DisplayRecord) original)
  {
    url = original.url;
    @internal = original.@internal;
  }


  public ExternalLink()
  {
  }
}
