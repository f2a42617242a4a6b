/*
 * Binds ResolvedObjectDefinition to ResolvedAttachmentFieldSet and adds no members, so copies,
 * hashes and equality follow the base record.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedAttachmentDefinition :
    ResolvedObjectDefinition<ResolvedAttachmentFieldSet>
{
    /// <summary>
    /// Keeps equality limited to this exact type.
    /// </summary>
    protected override Type EqualityContract => typeof(ResolvedAttachmentDefinition);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedAttachmentDefinition");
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

    public virtual bool Equals(ResolvedAttachmentDefinition? other)
    {

        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <summary>
    /// Lets a with-expression copy an instance without tripping required-member checks;
    /// base(original) carries all inherited state, as this type holds none.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedAttachmentDefinition(ResolvedAttachmentDefinition original) : base(original)
    {

    }
    public ResolvedAttachmentDefinition() : base()
    {

    }
}
