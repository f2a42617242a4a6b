/*
 * Specialises ResolvedObjectDefinition for ResolvedCommunicationFieldSet; the record declares no
 * properties, so all it changes is the printed type name and the type used to decide equality.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedCommunicationDefinition :
    ResolvedObjectDefinition<ResolvedCommunicationFieldSet>
{
    protected override Type EqualityContract => typeof(ResolvedCommunicationDefinition);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedCommunicationDefinition");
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

    public virtual bool Equals(ResolvedCommunicationDefinition? other)
    {

        // Two distinct instances are equal only when the base sees matching contracts, so an
        // instance of another record type never matches this one.
        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <summary>
    /// Copy constructor used by with-expressions; nothing beyond base(original) is needed because
    /// no fields are added.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedCommunicationDefinition(ResolvedCommunicationDefinition original) : base(original)
    {

    }
    public ResolvedCommunicationDefinition() : base()
    {

    }
}
