/*
 * Delete request for containers that adds no members of its own. PrintMembers defers wholly to
 * DeleteRequest, so only Method and the inherited members print.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record ContainerDeleteRequest : DeleteRequest
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("ContainerDeleteRequest");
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
