/*
 * Binds MatterFieldSet to FieldDefinitionJson and OptionDefinitionJson as a record without members
 * of its own, changing only its printed form and its equality type.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedMatterFieldSet :
    MatterFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    /// <summary>
    /// Keeps an instance unequal to any other record type, even with identical inherited values.
    /// </summary>
    protected override Type EqualityContract => typeof(ResolvedMatterFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedMatterFieldSet");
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

        // Because no fields are added, reusing the base hash stays consistent with Equals.
        return base.GetHashCode();
    }

    public virtual bool Equals(ResolvedMatterFieldSet? other)
    {

        return ReferenceEquals(this, other) || base.Equals(other);
    }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedMatterFieldSet(ResolvedMatterFieldSet original) : base(original)
    {

    }
    public ResolvedMatterFieldSet() : base()
    {

    }
}
