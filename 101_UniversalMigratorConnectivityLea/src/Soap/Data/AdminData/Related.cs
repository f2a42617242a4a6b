/*
 * Maps an XML Related element to an immutable record holding a single FieldTranslation child,
 * where Matter and Card keep a list. Record text output, hashing and equality are layered over
 * DisplayRecord.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "Related")]
public record Related : DisplayRecord
{
  /// <summary>
  /// One value, not a list. It stays at its default when nothing assigns it.
  /// </summary>
  private readonly FieldTranslation fieldTranslation;

  [XmlElement(ElementName = "FieldTranslation")]
  public FieldTranslation FieldTranslation
  {
    get => fieldTranslation;
    init => fieldTranslation = value;
  }

  public override string ToString()
  {
    var builder = new StringBuilder();
    builder.Append("Related");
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

    builder.Append("FieldTranslation");
    builder.Append(" = ");
    builder.Append((object?) this.FieldTranslation);
    return true;
  }

  public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<FieldTranslation>.Default.GetHashCode(fieldTranslation);

  /// <summary>
  /// FieldTranslation is compared through its type's default equality, so whether two Related
  /// records match depends on that type's Equals.
  /// </summary>
  public virtual bool Equals(Related? other) => (object) this == (object?) other || base.Equals((DisplayRecord?) other) && EqualityComparer<FieldTranslation>.Default.Equals(fieldTranslation, other!.fieldTranslation);

  protected Related(Related original)
    : base((DisplayRecord) original)
    => fieldTranslation = original.fieldTranslation;


  public Related()
  {
  }
}
