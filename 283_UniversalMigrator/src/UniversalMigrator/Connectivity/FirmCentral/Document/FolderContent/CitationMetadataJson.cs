/*
 * Holds a document reference and a list of flags as an immutable JsonBase record, with its own
 * text form, hashing and equality. ToString wraps PrintMembers, which first lets JsonBase print
 * its members and then adds DocumentGuid and Flags. Equals and GetHashCode also fold in the base
 * result before their own members, so equal instances always hash alike.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;

using static System.Diagnostics.Debugger;


namespace UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

public record CitationMetadataJson : JsonBase
{
    protected override Type EqualityContract => GetType();

    public string DocumentGuid { get; init; } = null!;
    /// <summary>
    /// Compared and hashed through the default comparer, which for ImmutableList is reference
    /// identity, so two lists with the same items are unequal unless they are the same instance.
    /// </summary>
    public ImmutableList<object> Flags { get; init; } = ImmutableList<object>.Empty;
    

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("CitationMetadataJson");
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

        builder.Append(nameof(DocumentGuid));
        builder.Append(" = ");
        builder.Append((object?)DocumentGuid);
        builder.Append(", ");

        builder.Append(nameof(Flags));
        builder.Append(" = ");
        builder.Append((object?)Flags);
        return true;
    }



    public override int GetHashCode()
    {
        // Example: a base hash of 0 and a null DocumentGuid give 0, then 0 * -1521134295 plus the
        // Flags hash.
        return (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DocumentGuid)) * -1521134295 + EqualityComparer<ImmutableList<object>>.Default.GetHashCode(Flags);
    }

    public virtual bool Equals(CitationMetadataJson? other)
    {
        return (object)(this) == other || (base.Equals(other) && EqualityComparer<string>.Default.Equals(DocumentGuid, other.DocumentGuid) && EqualityComparer<ImmutableList<object>>.Default.Equals(Flags, other.Flags));
    }


    protected CitationMetadataJson(CitationMetadataJson original) : base(original)
    {
        DocumentGuid = original.DocumentGuid;
        Flags = original.Flags;
    }

    public CitationMetadataJson()
    {
    }
}
