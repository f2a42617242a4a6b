/*
 * Concrete PaymentAllocationFieldSet record using FieldDefinitionJson and OptionDefinitionJson and
 * declaring no fields, so each member here either names the type or defers to the base record.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedPaymentAllocationFieldSet :
    PaymentAllocationFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    /// <summary>
    /// Equality requires this exact runtime type, not merely equal values.
    /// </summary>
    protected override Type EqualityContract => typeof(ResolvedPaymentAllocationFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedPaymentAllocationFieldSet");
        builder.Append(" { ");
        // PrintMembers returns false when nothing was written, giving
        // "ResolvedPaymentAllocationFieldSet { }" without a second space.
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

    public virtual bool Equals(ResolvedPaymentAllocationFieldSet? other)
    {

        return ReferenceEquals(this, other) || base.Equals(other);
    }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedPaymentAllocationFieldSet(ResolvedPaymentAllocationFieldSet original) : base(original)
    {

    }
    public ResolvedPaymentAllocationFieldSet() : base()
    {

    }
}
