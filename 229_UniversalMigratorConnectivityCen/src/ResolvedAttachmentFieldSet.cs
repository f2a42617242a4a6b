/*
 * Closes DocumentFieldSet over FieldDefinitionJson and OptionDefinitionJson as a record with no
 * extra state; ResolvedAttachmentDefinition takes it as its field-set type.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedAttachmentFieldSet :
    DocumentFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    protected override Type EqualityContract => typeof(ResolvedAttachmentFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedAttachmentFieldSet");
        builder.Append(" { ");
        // For a base that prints one member, say A = 1, the result is "ResolvedAttachmentFieldSet
        // { A = 1 }"; with nothing printed it is "ResolvedAttachmentFieldSet { }".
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

        // The hash is the base record's, which already mixes in the type contract.
        return base.GetHashCode();
    }

    public virtual bool Equals(ResolvedAttachmentFieldSet? other)
    {

        return ReferenceEquals(this, other) || base.Equals(other);
    }
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedAttachmentFieldSet(ResolvedAttachmentFieldSet original) : base(original)
    {

    }
    public ResolvedAttachmentFieldSet() : base()
    {

    }
}
