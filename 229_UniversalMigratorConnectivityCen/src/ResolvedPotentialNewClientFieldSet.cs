/*
 * Concrete PotentialNewClientFieldSet record over FieldDefinitionJson and OptionDefinitionJson
 * with no state of its own, so it is a named, type-strict version of the generic base.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedPotentialNewClientFieldSet :
    PotentialNewClientFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    /// <summary>
    /// An instance of any other record type never equals this one, whatever its values.
    /// </summary>
    protected override Type EqualityContract => typeof(ResolvedPotentialNewClientFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedPotentialNewClientFieldSet");
        builder.Append(" { ");
        // A space goes before the brace only when members were printed; an empty print gives
        // "ResolvedPotentialNewClientFieldSet { }".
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

    public virtual bool Equals(ResolvedPotentialNewClientFieldSet? other)
    {

        return ReferenceEquals(this, other) || base.Equals(other);
    }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedPotentialNewClientFieldSet(ResolvedPotentialNewClientFieldSet original) : base(original)
    {

    }
    public ResolvedPotentialNewClientFieldSet() : base()
    {

    }
}
