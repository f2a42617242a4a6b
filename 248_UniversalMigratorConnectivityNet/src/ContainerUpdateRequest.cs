/*
 * Request for updating a container's Name, Description and custom attributes keyed by long ids.
 * All three default to empty values, so an unset member prints as empty rather than null.
 * PrintMembers appends them after the base members.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record ContainerUpdateRequest : EnvRequest
{
    public string Name
    {
        get;
        init;
    } = string.Empty;
    public string Description
    {
        get;
        init;
    } = string.Empty;
    /// <summary>
    /// Defaults to the shared empty immutable dictionary; this instance can't be modified, so
    /// callers build a new one with Add or SetItem and pass it in the initializer.
    /// </summary>
    public ImmutableDictionary<long, string> CustomAttributes
    {
        get;
        init;
    } = ImmutableDictionary<long, string>.Empty;
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("ContainerUpdateRequest");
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
        builder.Append($"{nameof(Name)} = ");
        builder.Append((object?)Name);
        builder.Append($", {nameof(Description)} = ");
        builder.Append((object?)Description);
        builder.Append($", {nameof(CustomAttributes)} = ");
        builder.Append((object?)CustomAttributes);
        return true;
    }
}
