/*
 * Closes NoteFieldSet over FieldDefinitionJson and OptionDefinitionJson; the record holds no
 * state, so its overrides only set the type name and the equality contract.
 */
using System;
using System.Text;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ResolvedNoteFieldSet :
    NoteFieldSet<FieldDefinitionJson, OptionDefinitionJson>
{
    protected override Type EqualityContract => typeof(ResolvedNoteFieldSet);
    public override string ToString()
    {

        var builder = new StringBuilder();
        builder.Append("ResolvedNoteFieldSet");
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

    public virtual bool Equals(ResolvedNoteFieldSet? other)
    {

        // Reference identity short-cuts; otherwise the base checks the contract and inherited
        // values, returning false for null.
        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <summary>
    /// SetsRequiredMembers lets with-expressions use this copy path.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected ResolvedNoteFieldSet(ResolvedNoteFieldSet original) : base(original)
    {

    }
    public ResolvedNoteFieldSet() : base()
    {

    }
}
