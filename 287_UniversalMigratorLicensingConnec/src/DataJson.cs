/*
 * Empty base record for the data part of server replies. ToString writes its label and opening
 * text, then any printed members and a space, then a closing brace.
 */
using System.Text;

namespace UniversalMigrator.Licensing.Connectivity;

public record DataJson : DisplayRecord
{
    public override string ToString()
    {
        StringBuilder StringBuilder = new StringBuilder();

        StringBuilder.Append(Strings.DataJson);

        StringBuilder.Append(Strings.RecordStructStart);

        if (PrintMembers(StringBuilder)) StringBuilder.Append(' ');

        StringBuilder.Append('}');

        return StringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
}
