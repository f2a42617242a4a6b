/*
 * Request for removing children from a container. It reuses the inherited Children list unchanged
 * and only overrides ToString so the printed text opens with this record's own name.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record ContainerRemoveChildrenRequest : ContainerChildrenRequest
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("ContainerRemoveChildrenRequest");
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
