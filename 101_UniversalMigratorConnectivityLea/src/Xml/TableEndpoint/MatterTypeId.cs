/*
 * Reads an element such as <MatterTypeId State="a">b</MatterTypeId>, taking the State attribute
 * and the element's text as separate strings. Unlike the other records it has no base class, so
 * PrintMembers starts the member list itself.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Serialization;


namespace UniversalMigrator.Connectivity.LeapDesktop.Xml.TableEndpoint;

[XmlRoot(ElementName = "MatterTypeId")]
public record MatterTypeId
{

    [XmlAttribute(AttributeName = "State")]
    public string State { get; init; }

    [XmlText]
    public string Text { get; init; }


    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("MatterTypeId");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected virtual bool PrintMembers(StringBuilder builder)
    {

        // Throws InsufficientExecutionStackException instead of overflowing the stack when
        // printing nests too deeply.
        RuntimeHelpers.EnsureSufficientExecutionStack();
        builder.Append("State = ");
        builder.Append((object)State);
        builder.Append(", ");
        builder.Append("Text = ");
        builder.Append((object)Text);
        return true;
    }

}
