/*
 * Fixes PhoneNumberFieldSet to FieldDefinitionJson and OptionDefinitionJson as a concrete record
 * adding no members, so only its printed name and equality type differ from the base.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedPhoneNumberFieldSet :
    PhoneNumberFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    /// <summary>
    /// Stops equality with other record types that carry the same values.
    /// </summary>
    protected override Type EqualityContract => typeof(ResolvedPhoneNumberFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedPhoneNumberFieldSet");
        builder.Append(" { ");
        // With base output "A = 1" this gives "ResolvedPhoneNumberFieldSet { A = 1 }"; with none,
        // "ResolvedPhoneNumberFieldSet { }".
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

    public virtual bool Equals(ResolvedPhoneNumberFieldSet? other)
    {

        return ReferenceEquals(this, other) || base.Equals(other);
    }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedPhoneNumberFieldSet(ResolvedPhoneNumberFieldSet original) : base(original)
    {

    }
    public ResolvedPhoneNumberFieldSet() : base()
    {

    }
}
