/*
 * Concrete EventEntryFieldSet record over FieldDefinitionJson and OptionDefinitionJson that
 * declares no members, leaving copying, hashing and comparison to the base.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedEventEntryFieldSet :
    EventEntryFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    protected override Type EqualityContract => typeof(ResolvedEventEntryFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedEventEntryFieldSet");
        builder.Append(" { ");
        // The trailing space is added only after printed members, giving
        // "ResolvedEventEntryFieldSet { }" for an empty print rather than two spaces.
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

    public virtual bool Equals(ResolvedEventEntryFieldSet? other)
    {

        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <summary>
    /// Marks the copy constructor as satisfying required members so with-expressions compile.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedEventEntryFieldSet(ResolvedEventEntryFieldSet original) : base(original)
    {

    }
    public ResolvedEventEntryFieldSet() : base()
    {

    }
}
