/*
 * Request for adding children to a container. It carries the inherited list of child ids plus two
 * flags, and both flags stay on unless the caller sets them false. Its ToString and PrintMembers
 * add those flags to the base record's text.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record ContainerAddChildrenRequest : ContainerChildrenRequest
{
    public bool InheritProfile
    {
        get;
        init;
    } = true;
    /// <summary>
    /// Like InheritProfile, this defaults to true, so leaving it out of an initializer keeps it
    /// enabled.
    /// </summary>
    public bool InderitAct
    {
        get;
        init;
    } = true;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("ContainerAddChildrenRequest");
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
        builder.Append($"{nameof(InheritProfile)} = ");
        builder.Append(InheritProfile.ToString());
        builder.Append($", {nameof(InderitAct)} = ");
        builder.Append(InderitAct.ToString());
        return true;
    }
}
