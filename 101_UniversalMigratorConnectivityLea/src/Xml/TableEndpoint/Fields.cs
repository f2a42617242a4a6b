/*
 * Wraps the repeated Field elements of a Fields XML element in a list, with a debugger view that
 * reports how many Field entries it holds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;


namespace UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint;

[XmlRoot(ElementName = "Fields")]
public record Fields : DisplayRecord
{

    [XmlElement(ElementName = "Field")] public List<Field> Field { get; init; }


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {

        return base.GetDebuggerDisplayBuilder(Builder).Data.AddCount(this.Field, "Field");

    }


    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("Fields");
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

        builder.Append("field = ");
        // The list goes in as an object, so List<T>.ToString yields its type name rather than the
        // Field entries; a null list appends nothing.
        builder.Append((object)this.Field);
        return true;
    }

}
