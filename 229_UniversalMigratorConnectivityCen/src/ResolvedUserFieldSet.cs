/*
 * Closes UserFieldSet with FieldDefinitionJson and OptionDefinitionJson as a field-less record;
 * the overrides just supply its type name and equality contract.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedUserFieldSet :
    UserFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    protected override Type EqualityContract => typeof(ResolvedUserFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedUserFieldSet");
        builder.Append(" { ");
        // A base printing "A = 1" yields "ResolvedUserFieldSet { A = 1 }"; no output yields
        // "ResolvedUserFieldSet { }".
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

    public virtual bool Equals(ResolvedUserFieldSet? other)
    {

        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <summary>
    /// Copy path for with-expressions; base(original) copies all state.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedUserFieldSet(ResolvedUserFieldSet original) : base(original)
    {

    }
    public ResolvedUserFieldSet() : base()
    {

    }
}
