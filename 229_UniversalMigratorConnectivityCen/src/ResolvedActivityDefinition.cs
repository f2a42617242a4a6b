/*
 * Gives ResolvedObjectDefinition a fixed field-set type, ResolvedActivityFieldSet, as a record
 * with no fields of its own; each override here defers to the base record after its own type label
 * or check.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedActivityDefinition :
    ResolvedObjectDefinition<ResolvedActivityFieldSet>
{
    protected override Type EqualityContract => typeof(ResolvedActivityDefinition);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedActivityDefinition");
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {

        return base.PrintMembers(builder);
    }

    public override int GetHashCode()
    {

        return base.GetHashCode();
    }

    public virtual bool Equals(ResolvedActivityDefinition? other)
    {

        // The reference check returns true at once for the same instance; otherwise the base
        // compares the type contract and the inherited values.
        return ReferenceEquals(this, other) || base.Equals(other);
    }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedActivityDefinition(ResolvedActivityDefinition original) : base(original)
    {

    }
    public ResolvedActivityDefinition() : base()
    {

    }
}
