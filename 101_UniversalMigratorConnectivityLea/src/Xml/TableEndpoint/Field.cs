/*
 * Maps one Field XML element onto an immutable record whose properties each carry their matching
 * element name for XmlSerializer. Two text forms build on the inherited DisplayRecord machinery.
 * GetDebuggerDisplayBuilder extends the base builder with the id, type and name. ToString and
 * PrintMembers dump every property on one line under snake_case labels, with the base record's
 * members first.
 */
using System;
using System.Text;
using System.Xml.Serialization;

using UniversalMigrator.Connectivity.LeapDesktop.Soap;


namespace UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint;

[XmlRoot(ElementName = "Field")]
public record Field : DisplayRecord, IDeleteCode
{

    [XmlElement(ElementName = "FieldId")] public string FieldId { get; init; }

    [XmlElement(ElementName = "TableId")] public string TableId { get; init; }

    [XmlElement(ElementName = "Name")] public string Name { get; init; }

    [XmlElement(ElementName = "DocName")] public string DocName { get; init; }

    [XmlElement(ElementName = "JSName")] public string JSName { get; init; }

    [XmlElement(ElementName = "Type")] public string Type { get; init; }

    [XmlElement(ElementName = "TableColumns")] public string TableColumns { get; init; }

    [XmlElement(ElementName = "DataType")] public string DataType { get; init; }

    [XmlElement(ElementName = "Multiple")] public bool Multiple { get; init; }

    /// <summary>
    /// Typed as object rather than string, so the serializer accepts whatever the Format element
    /// contains without a declared shape; DeleteDescription and Comments follow the same pattern.
    /// </summary>
    [XmlElement(ElementName = "Format")] public object Format { get; init; }

    [XmlElement(ElementName = "Hidden")] public bool Hidden { get; init; }

    [XmlElement(ElementName = "Internal")] public bool Internal { get; init; }

    [XmlElement(ElementName = "DeleteCode")]
    public string DeleteCode { get; init; }

    [XmlElement(ElementName = "DeleteDescription")]
    public object DeleteDescription { get; init; }

    [XmlElement(ElementName = "Comments")] public object Comments { get; init; }

    [XmlElement(ElementName = "IsArchived")]
    public bool IsArchived { get; init; }


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {

        // Each chained segment (Id, Type, Data) receives one value, so the debugger view shows
        // FieldId, Type and Name in that order after whatever the base builder already added.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(FieldId).Type.Add(Type).Data.Add(Name);

    }


    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("Field");
        builder.Append(" { ");
        // PrintMembers here always returns true, so the text always ends with a space before the
        // closing brace, e.g. Field { ..., field_id = F1, ..., is_archived = False }.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is added only when the base record printed something, so this record's first
        // label is not preceded by a stray separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("field_id = ");
        // Strings go through Append(object); a null FieldId appends nothing, leaving "field_id =
        // ," in the output.
        builder.Append((object)FieldId);
        builder.Append(", ");
        builder.Append("table_id = ");
        builder.Append((object)TableId);
        builder.Append(", ");
        builder.Append("name = ");
        builder.Append((object)Name);
        builder.Append(", ");
        builder.Append("doc_name = ");
        builder.Append((object)DocName);
        builder.Append(", ");
        builder.Append("js_name = ");
        builder.Append((object)JSName);
        builder.Append(", ");
        builder.Append("type = ");
        builder.Append((object)Type);
        builder.Append(", ");
        builder.Append("table_columns = ");
        builder.Append((object)TableColumns);
        builder.Append(", ");
        builder.Append("data_type = ");
        builder.Append((object)DataType);
        builder.Append(", ");
        builder.Append("multiple = ");
        // Boxing and ToString render the bool as True or False, the same text Append(bool) would
        // give.
        builder.Append(((object)Multiple).ToString());
        builder.Append(", ");
        builder.Append("format = ");
        builder.Append((object)Format);
        builder.Append(", ");
        builder.Append("hidden = ");
        builder.Append(((object)Hidden).ToString());
        builder.Append(", ");
        builder.Append("internal = ");
        builder.Append(((object)Internal).ToString());
        builder.Append(", ");
        builder.Append("delete_code = ");
        builder.Append((object)DeleteCode);
        builder.Append(", ");
        builder.Append("delete_description = ");
        builder.Append((object)DeleteDescription);
        builder.Append(", ");
        builder.Append("comments = ");
        builder.Append((object)Comments);
        builder.Append(", ");
        builder.Append("is_archived = ");
        builder.Append(((object)IsArchived).ToString());
        return true;
    }

}
