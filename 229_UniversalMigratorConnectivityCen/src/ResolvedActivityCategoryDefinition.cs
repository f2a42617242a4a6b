/*
 * A concrete record that fixes ResolvedObjectDefinition to ResolvedActivityCategoryFieldSet and
 * adds no state of its own, so printing, hashing and equality all rest on the inherited members.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedActivityCategoryDefinition :
    ResolvedObjectDefinition<ResolvedActivityCategoryFieldSet>
{
    /// <summary>
    /// Makes equality type-strict: a base or sibling record with equal values still compares
    /// unequal.
    /// </summary>
    protected override Type EqualityContract => typeof(ResolvedActivityCategoryDefinition);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedActivityCategoryDefinition");
        builder.Append(" { ");
        // If the base wrote no members, the text is "ResolvedActivityCategoryDefinition { }";
        // otherwise a space goes before the closing brace.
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

    public virtual bool Equals(ResolvedActivityCategoryDefinition? other)
    {

        return ReferenceEquals(this, other) || base.Equals(other);
    }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedActivityCategoryDefinition(ResolvedActivityCategoryDefinition original) : base(original)
    {

    }
    public ResolvedActivityCategoryDefinition() : base()
    {

    }
}
