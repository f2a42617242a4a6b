/*
 * Maps an XML Card element to an immutable record that holds its repeated FieldTranslation
 * children. Text output, hashing and equality each handle the DisplayRecord part first.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "Card")]
public record Card : DisplayRecord
{
  /// <summary>
  /// Stays null until something sets it through the init accessor. The copy constructor shares this
  /// same list reference and does not copy the items.
  /// </summary>
  private readonly List<FieldTranslation> fieldTranslation;

  [XmlElement(ElementName = "FieldTranslation")]
  public List<FieldTranslation> FieldTranslation
  {
    get => fieldTranslation;
    init => fieldTranslation = value;
  }

  public override string ToString()
  {
    var builder = new StringBuilder();
    builder.Append("Card");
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

  /// <summary>
  /// Each step multiplies the running hash by -1521134295 and adds the next field's hash. A null
  /// list adds 0, so a base hash of 1 gives -1521134295.
  /// </summary>
  public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<List<FieldTranslation>>.Default.GetHashCode(fieldTranslation);

  public virtual bool Equals(Card? other) => (object) this == (object?) other || base.Equals((DisplayRecord?) other) && EqualityComparer<List<FieldTranslation>>.Default.Equals(fieldTranslation, other!.fieldTranslation);

  protected Card(Card original)
    : base((DisplayRecord) original)
    => fieldTranslation = original.fieldTranslation;


  public Card()
  {
  }
}
