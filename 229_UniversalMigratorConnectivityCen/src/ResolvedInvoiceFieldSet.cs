/*
 * Record that closes InvoiceFieldSet with FieldDefinitionJson and OptionDefinitionJson and adds no
 * fields; only the type contract and printed name differ from the base.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedInvoiceFieldSet :
    InvoiceFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    /// <summary>
    /// Type-strict equality: an instance differs from any other record type.
    /// </summary>
    protected override Type EqualityContract => typeof(ResolvedInvoiceFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedInvoiceFieldSet");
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

    public virtual bool Equals(ResolvedInvoiceFieldSet? other)
    {

        // The same reference returns true immediately; a null other falls to the base comparison,
        // which treats it as unequal.
        return ReferenceEquals(this, other) || base.Equals(other);
    }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedInvoiceFieldSet(ResolvedInvoiceFieldSet original) : base(original)
    {

    }
    public ResolvedInvoiceFieldSet() : base()
    {

    }
}
