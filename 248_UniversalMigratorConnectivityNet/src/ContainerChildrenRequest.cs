/*
 * Shared base for the add-children and remove-children requests, which both carry a list of child
 * ids; it adds Children to the base's printed members.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record ContainerChildrenRequest : EnvRequest
{
    /// <summary>
    /// Defaults to an empty list, so a request built without children holds none rather than null.
    /// </summary>
    public ImmutableList<string> Children { get; init; } = ImmutableList.Create<string>();
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("ContainerChildrenRequest");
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
        builder.Append($"{nameof(Children)} = ");
        builder.Append((object?)Children);

        return true;
    }
}
