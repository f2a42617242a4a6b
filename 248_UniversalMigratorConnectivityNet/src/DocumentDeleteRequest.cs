/*
 * Delete request for documents with no members of its own. Everything it prints, including Method,
 * comes from DeleteRequest, and ToString only changes the leading type name.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

using System.Linq;
using System.Text;

public record DocumentDeleteRequest : DeleteRequest
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("DocumentDeleteRequest");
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
        return base.PrintMembers(builder);
    }
}
