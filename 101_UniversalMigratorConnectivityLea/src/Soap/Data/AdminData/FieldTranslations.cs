/*
 * Maps the FieldTranslations XML element to an immutable record with optional Matter, Card, Person
 * and Related children and a Version attribute. Matter and Card each carry a list of
 * FieldTranslation entries, Related carries one, and Person carries name parts. ToString,
 * PrintMembers, GetHashCode, Equals and the copy constructor all handle the DisplayRecord part
 * first, then these five fields in one fixed order. A new field must be added to each of them.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "FieldTranslations")]
public record FieldTranslations : DisplayRecord
{
  private readonly Matter? matter;
  private readonly Card? card;
  private readonly Person? person;
  private readonly Related? related;
  private readonly string? version;

  [XmlElement(ElementName = "Matter")]
  public Matter? Matter
  {
    get => matter;
    init => matter = value;
  }

  [XmlElement(ElementName = "Card")]
  public Card? Card
  {
    get => card;
    init => card = value;
  }

  [XmlElement(ElementName = "Person")]
  public Person? Person
  {
    get => person;
    init => person = value;
  }

  [XmlElement(ElementName = "Related")]
  public Related? Related
  {
    get => related;
    init => related = value;
  }

  /// <summary>
  /// Read and written as an attribute on the FieldTranslations element itself, not as a child
  /// element.
  /// </summary>
  [XmlAttribute(AttributeName = "Version")]
  public string? Version
  {
    get => version;
    init => version = value;
  }

  public override string ToString()
  {
    var builder = new StringBuilder();
    builder.Append("FieldTranslations");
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

    builder.Append("Matter");
    builder.Append(" = ");
    builder.Append((object?) this.Matter);
    builder.Append(", ");
    builder.Append("Card");
    builder.Append(" = ");
    builder.Append((object?) this.Card);
    builder.Append(", ");
    builder.Append("Person");
    builder.Append(" = ");
    builder.Append((object?) this.Person);
    builder.Append(", ");
    builder.Append("Related");
    builder.Append(" = ");
    builder.Append((object?) this.Related);
    builder.Append(", ");
    builder.Append("Version");
    builder.Append(" = ");
    builder.Append((object?) Version);
    return true;
  }

  /// <summary>
  /// Five fields give five multiply-and-add rounds on top of the base hash. Each missing child, or
  /// a missing Version, adds 0 at its round, because the default comparer hashes null as 0.
  /// </summary>
  public override int GetHashCode() => ((((base.GetHashCode() * -1521134295 + EqualityComparer<Matter>.Default.GetHashCode(matter!)) * -1521134295 + EqualityComparer<Card>.Default.GetHashCode(card!)) * -1521134295 + EqualityComparer<Person>.Default.GetHashCode(person!)) * -1521134295 + EqualityComparer<Related>.Default.GetHashCode(related!)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(version!);

  /// <summary>
  /// Child records are compared through their own Equals. Two FieldTranslations match only when
  /// every child matches, and that includes the lists inside Matter and Card being the same list
  /// objects.
  /// </summary>
  public virtual bool Equals(FieldTranslations? other) => (object) this == (object?) other || base.Equals((DisplayRecord?) other) && EqualityComparer<Matter>.Default.Equals(matter, other!.matter) && EqualityComparer<Card>.Default.Equals(card, other.card) && EqualityComparer<Person>.Default.Equals(person, other.person) && EqualityComparer<Related>.Default.Equals(related, other.related) && EqualityComparer<string>.Default.Equals(version, other.version);

  protected FieldTranslations(FieldTranslations original)
    : base((DisplayRecord) original)
  {
    matter = original.matter;
    card = original.card;
    person = original.person;
    related = original.related;
    version = original.version;
  }


  public FieldTranslations()
  {
  }
}
