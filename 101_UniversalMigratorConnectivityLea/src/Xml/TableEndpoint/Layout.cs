/*
 * Maps one Layout XML element onto an immutable record, including a nested MatterTypeId element
 * that keeps its own attribute and text. The debugger view builds on the base DisplayBuilder and
 * shows LayoutId and Title. ToString and PrintMembers list every property under snake_case labels
 * after the base record's members.
 */
using System.Text;
using System.Xml.Serialization;


namespace UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint;

[XmlRoot(ElementName = "Layout")]
public record Layout : DisplayRecord
{

    [XmlElement(ElementName = "LayoutId")]
    public string LayoutId { get; init; }

    [XmlElement(ElementName = "Title")] public string Title { get; init; }

    [XmlElement(ElementName = "DisplayName")]
    public string DisplayName { get; init; }

    [XmlElement(ElementName = "ShownOnMatter")]
    public bool ShownOnMatter { get; init; }

    [XmlElement(ElementName = "MatterTypeId")]
    public MatterTypeId MatterTypeId { get; init; }

    /// <summary>
    /// Typed as object, so whatever content the CardTypes element holds is accepted without a
    /// declared type.
    /// </summary>
    [XmlElement(ElementName = "CardTypes")]
    public object CardTypes { get; init; }

    [XmlElement(ElementName = "DescriptionFieldId")]
    public string DescriptionFieldId { get; init; }


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {

        // Id gets LayoutId and Data gets Title; no other Layout property reaches the debugger
        // view.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(LayoutId).Data.Add(Title);

    }


    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("Layout");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("layout_id = ");
        builder.Append((object)LayoutId);
        builder.Append(", ");
        builder.Append("title = ");
        builder.Append((object)Title);
        builder.Append(", ");
        builder.Append("display_name = ");
        builder.Append((object)DisplayName);
        builder.Append(", ");
        builder.Append("shown_on_matter = ");
        builder.Append(((object)ShownOnMatter).ToString());
        builder.Append(", ");
        builder.Append("matter_type_id = ");
        // Appending the MatterTypeId object calls its own ToString, nesting text like MatterTypeId
        // { State = ..., Text = ... } inside the Layout dump.
        builder.Append((object)this.MatterTypeId);
        builder.Append(", ");
        builder.Append("card_types = ");
        builder.Append((object)CardTypes);
        builder.Append(", ");
        builder.Append("description_field_id = ");
        builder.Append((object)DescriptionFieldId);
        return true;
    }

}
