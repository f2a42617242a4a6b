/*
 * Maps an XML Info element to an immutable record with TableId, Name and DocName text children and
 * an optional Fields child. Record text output, hashing and equality are layered over
 * DisplayRecord. The constructor sets none of the four fields, so any that are not assigned stay
 * null.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "Info")]
public record Info : DisplayRecord
{
  private readonly string? tableId;
  private readonly string? name;
  private readonly string? docName;
  private readonly Fields? fields;

  [XmlElement(ElementName = "TableId")]
  public string? TableId
  {
    get => tableId;
    init => tableId = value;
  }

  [XmlElement(ElementName = "Name")]
  public string? Name
  {
    get => name;
    init => name = value;
  }

  [XmlElement(ElementName = "DocName")]
  public string? DocName
  {
    get => docName;
    init => docName = value;
  }

  [XmlElement(ElementName = "Fields")]
  public Fields? Fields
  {
    get => fields;
    init => fields = value;
  }

  /// <summary>
  /// Say the base prints nothing and only TableId is "7". The result is then "Info { TableId = 7,
  /// Name = , DocName = , Fields =  }", since null values append no text.
  /// </summary>
  public override string ToString()
  {
    var builder = new StringBuilder();
    builder.Append("Info");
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

    builder.Append("TableId");
    builder.Append(" = ");
    builder.Append((object?) TableId);
    builder.Append(", ");
    builder.Append("Name");
    builder.Append(" = ");
    builder.Append((object?) Name);
    builder.Append(", ");
    builder.Append("DocName");
    builder.Append(" = ");
    builder.Append((object?) DocName);
    builder.Append(", ");
    builder.Append("Fields");
    builder.Append(" = ");
    builder.Append((object?) this.Fields);
    return true;
  }

  /// <summary>
  /// Four fields after the base hash mean four rounds of multiplying by -1521134295 and adding. The
  /// string fields hash by content, so equal texts add equal amounts.
  /// </summary>
  public override int GetHashCode() => (((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(tableId!)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(name!)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(docName!)) * -1521134295 + EqualityComparer<Fields>.Default.GetHashCode(fields!);

  public virtual bool Equals(Info? other) => (object) this == (object?) other || base.Equals((DisplayRecord?) other) && EqualityComparer<string>.Default.Equals(tableId, other!.tableId) && EqualityComparer<string>.Default.Equals(name, other.name) && EqualityComparer<string>.Default.Equals(docName, other.docName) && EqualityComparer<Fields>.Default.Equals(fields, other.fields);

  /// <summary>
  /// Copies each field reference as it is, so a with-expression shares the same Fields object with
  /// its source.
  /// </summary>
  protected Info(Info original)
    : base((DisplayRecord) original)
  {
    tableId = original.tableId;
    name = original.name;
    docName = original.docName;
    fields = original.fields;
  }


  public Info()
  {
  }
}
