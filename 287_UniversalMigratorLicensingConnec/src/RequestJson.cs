/*
 * Base record for request bodies sent to the server. It adds no members and only fixes the
 * ToString layout: label, opening text, subclass members, a space, then a closing brace.
 */
using System.Text;

namespace UniversalMigrator.Licensing.Connectivity;

public record RequestJson : DisplayRecord
{
    public override string ToString()
    {
        StringBuilder StringBuilder = new StringBuilder();

        StringBuilder.Append(Strings.RequestJson);

        StringBuilder.Append(Strings.RecordStructStart);

        if (PrintMembers(StringBuilder)) StringBuilder.Append(' ');

        StringBuilder.Append('}');

        return StringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
}
