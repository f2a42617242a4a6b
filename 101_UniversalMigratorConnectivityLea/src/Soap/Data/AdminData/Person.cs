/*
 * Maps an XML Person element to an immutable record of name parts. GivenName2, Surname and
 * GivenName are of type AllId, and Title and Initials are optional strings. ToString,
 * PrintMembers, GetHashCode, Equals and the copy constructor each handle the DisplayRecord part
 * first, then the five fields in declared order, starting with GivenName2 and ending with
 * GivenName. A new field must be added to all of them.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "Person")]
public record Person : DisplayRecord
{
  private readonly AllId givenName2;
  private readonly AllId surname;
  private readonly string? title;
  private readonly string? initials;
  private readonly AllId givenName;

  /// <summary>
  /// When no Order is given, XmlSerializer writes elements in member declaration order. GivenName2
  /// and Surname therefore come out before Title, Initials and GivenName.
  /// </summary>
  [XmlElement(ElementName = "GivenName2")]
  public AllId GivenName2
  {
    get => givenName2;
    init => givenName2 = value;
  }

  [XmlElement(ElementName = "Surname")]
  public AllId Surname
  {
    get => surname;
    init => surname = value;
  }

  [XmlElement(ElementName = "Title")]
  public string? Title
  {
    get => title;
    init => title = value;
  }

  [XmlElement(ElementName = "Initials")]
  public string? Initials
  {
    get => initials;
    init => initials = value;
  }

  [XmlElement(ElementName = "GivenName")]
  public AllId GivenName
  {
    get => givenName;
    init => givenName = value;
  }

  public override string ToString()
  {
    var builder = new StringBuilder();
    builder.Append("Person");
    builder.Append(" { ");
    if (PrintMembers(builder))
      builder.Append(' ');

    builder.Append('}');
    return builder.ToString();
  }

  /// <summary>
  /// When the base prints nothing, the output reads "GivenName2 = …, Surname = …, Title = …,
  /// Initials = …, GivenName = …". AllId values appear through their own ToString, and null strings
  /// are left blank.
  /// </summary>
  protected override bool PrintMembers(StringBuilder builder)
  {
    if (base.PrintMembers(builder))
      builder.Append(", ");

    builder.Append("GivenName2");
    builder.Append(" = ");
    builder.Append((object?) GivenName2);
    builder.Append(", ");
    builder.Append("Surname");
    builder.Append(" = ");
    builder.Append((object?) Surname);
    builder.Append(", ");
    builder.Append("Title");
    builder.Append(" = ");
    builder.Append((object?) Title);
    builder.Append(", ");
    builder.Append("Initials");
    builder.Append(" = ");
    builder.Append((object?) Initials);
    builder.Append(", ");
    builder.Append("GivenName");
    builder.Append(" = ");
    builder.Append((object?) GivenName);
    return true;
  }

  /// <summary>
  /// On Title and Initials the null-forgiving operator only quiets nullability checks, and a null
  /// string still hashes as 0. The three AllId values are hashed through their type's default
  /// comparer.
  /// </summary>
  public override int GetHashCode() => ((((base.GetHashCode() * -1521134295 + EqualityComparer<AllId>.Default.GetHashCode(givenName2)) * -1521134295 + EqualityComparer<AllId>.Default.GetHashCode(surname)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(title!)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(initials!)) * -1521134295 + EqualityComparer<AllId>.Default.GetHashCode(givenName);

  public virtual bool Equals(Person? other) => (object) this == (object?) other || base.Equals((DisplayRecord?) other) && EqualityComparer<AllId>.Default.Equals(givenName2, other!.givenName2) && EqualityComparer<AllId>.Default.Equals(surname, other.surname) && EqualityComparer<string>.Default.Equals(title, other.title) && EqualityComparer<string>.Default.Equals(initials, other.initials) && EqualityComparer<AllId>.Default.Equals(givenName, other.givenName);

  protected Person(Person original)
    : base((DisplayRecord) original)
  {
    givenName2 = original.givenName2;
    surname = original.surname;
    title = original.title;
    initials = original.initials;
    givenName = original.givenName;
  }


  public Person()
  {
  }
}
