/*
 * Record that closes PostalAddressFieldSet with FieldDefinitionJson and OptionDefinitionJson and
 * adds no fields; all behaviour besides the type label and contract is the base record's.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedPostalAddressFieldSet :
    PostalAddressFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    protected override Type EqualityContract => typeof(ResolvedPostalAddressFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedPostalAddressFieldSet");
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {

        // Member text is the base's unchanged; ToString wraps it in the type name and braces.
        return base.PrintMembers(builder);
    }

    public override int GetHashCode()
    {

        return base.GetHashCode();
    }

    public virtual bool Equals(ResolvedPostalAddressFieldSet? other)
    {

        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <summary>
    /// Marked to satisfy required members so with-expressions can copy through it.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedPostalAddressFieldSet(ResolvedPostalAddressFieldSet original) : base(original)
    {

    }
    public ResolvedPostalAddressFieldSet() : base()
    {

    }
}
