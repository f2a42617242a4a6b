/*
 * Binds UserContactFieldSet to FieldDefinitionJson and OptionDefinitionJson as a record without
 * extra members, leaving printing, hashing, copying and equality to the base.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedUserContactFieldSet :
    UserContactFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    protected override Type EqualityContract => typeof(ResolvedUserContactFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedUserContactFieldSet");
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

        // With no added fields, the base hash agrees with Equals.
        return base.GetHashCode();
    }

    public virtual bool Equals(ResolvedUserContactFieldSet? other)
    {

        // The same reference gives true; otherwise the base compares the contract and inherited
        // values, and null gives false.
        return ReferenceEquals(this, other) || base.Equals(other);
    }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedUserContactFieldSet(ResolvedUserContactFieldSet original) : base(original)
    {

    }
    public ResolvedUserContactFieldSet() : base()
    {

    }
}
