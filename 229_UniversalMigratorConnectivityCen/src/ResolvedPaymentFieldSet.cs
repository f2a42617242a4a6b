/*
 * Pins PaymentFieldSet to FieldDefinitionJson and OptionDefinitionJson as a record with no state
 * of its own; copies, hashes and comparisons all run through the base.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedPaymentFieldSet :
    PaymentFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    protected override Type EqualityContract => typeof(ResolvedPaymentFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedPaymentFieldSet");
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

    public virtual bool Equals(ResolvedPaymentFieldSet? other)
    {

        // True for the same instance; otherwise equal only if the base finds the same contract and
        // inherited values.
        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <summary>
    /// Copy constructor for with-expressions; base(original) carries all state.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedPaymentFieldSet(ResolvedPaymentFieldSet original) : base(original)
    {

    }
    public ResolvedPaymentFieldSet() : base()
    {

    }
}
