/*
 * Holds the repeated Layout elements of a Layouts XML element as a list. With no debugger override
 * it keeps the base display. ToString prints the list through Append(object), which gives the
 * list's type name rather than each Layout.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;


namespace UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint;

[XmlRoot(ElementName = "Layouts")]
public record Layouts : DisplayRecord
{

    [XmlElement(ElementName = "Layout")]
    public List<Layout> Layout { get; init; }


    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("Layouts");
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

        builder.Append("layout = ");
        builder.Append((object)this.Layout);
        return true;
    }

}
