/*
 * Fixes EmailAddressFieldSet to FieldDefinitionJson and OptionDefinitionJson as a field-less
 * record, so its state, printing and equality come from the generic base.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedEmailAddressFieldSet : EmailAddressFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    /// <summary>
    /// Overriding the contract keeps an instance from equalling any other record type that has the
    /// same values.
    /// </summary>
    protected override Type EqualityContract => typeof(ResolvedEmailAddressFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedEmailAddressFieldSet");
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {

        // Adds nothing to the member text; ToString only wraps it with the type name and braces.
        return base.PrintMembers(builder);
    }

    public override int GetHashCode()
    {

        return base.GetHashCode();
    }

    public virtual bool Equals(ResolvedEmailAddressFieldSet? other)
    {

        return ReferenceEquals(this, other) || base.Equals(other);
    }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedEmailAddressFieldSet(ResolvedEmailAddressFieldSet original) : base(original)
    {

    }
    public ResolvedEmailAddressFieldSet() : base()
    {

    }
}
