/*
 * Concrete LinkedNameFieldSet record typed with FieldDefinitionJson and OptionDefinitionJson; it
 * adds no state, so two instances compare and hash by the inherited values plus this exact type.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedLinkedNameFieldSet :
    LinkedNameFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    protected override Type EqualityContract => typeof(ResolvedLinkedNameFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedLinkedNameFieldSet");
        builder.Append(" { ");
        // A base printing "A = 1" yields "ResolvedLinkedNameFieldSet { A = 1 }"; an empty print
        // yields "ResolvedLinkedNameFieldSet { }".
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

    public virtual bool Equals(ResolvedLinkedNameFieldSet? other)
    {

        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <summary>
    /// Copy constructor behind with-expressions; base(original) copies everything.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedLinkedNameFieldSet(ResolvedLinkedNameFieldSet original) : base(original)
    {

    }
    public ResolvedLinkedNameFieldSet() : base()
    {

    }
}
