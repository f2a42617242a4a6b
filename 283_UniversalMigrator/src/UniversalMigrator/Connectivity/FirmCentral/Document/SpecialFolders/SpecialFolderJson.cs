/*
 * Wraps a single folder identifier as a JsonBase record, with printing, hashing and equality that
 * handle the base members first and then add Id.
 */
using System;
using System.Collections.Generic;
using System.Text;

using static System.Diagnostics.Debugger;


namespace UniversalMigrator.Connectivity.FirmCentral.Document.SpecialFolders;

public record SpecialFolderJson : JsonBase
{
    protected override Type EqualityContract => GetType();

    public string Id { get; init; } = null!;


    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("SpecialFolderJson");
        builder.Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    protected 
        override bool
        PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(Id));
        builder.Append(" = ");
        // A null Id appends nothing, which leaves "Id = " with no value in the text.
        builder.Append((object?)Id);
        return true;
    }

    public override int GetHashCode()
    {
        // Example: a base hash of 5 and an Id hashing to 3 give 5 * -1521134295 + 3, and a null Id
        // contributes 0.
        return base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Id);
    }

    public virtual bool Equals(SpecialFolderJson? other)
    {
        return (object)(this) == other || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Id, other.Id));
    }


    protected SpecialFolderJson(SpecialFolderJson original) : base(original)
    {
        Id = original.Id;
    }

    public SpecialFolderJson()
    {
    }
}
