/*
 * Describes the links of a document file: a documentable reference and a folder reference, each a
 * DataJson wrapping an IdReferenceJson. Printing, hashing, equality and copying include both links
 * after the state of the base JsonLinks.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record DocumentFileJsonLinks
:
    JsonLinks,
    IEquatable<DocumentFileJsonLinks>
{
    /// <summary>
    /// Both fields are set only through the init setters. The parameterless constructor leaves them
    /// at their default until an initializer assigns them.
    /// </summary>
    private readonly DataJson<IdReferenceJson> documentable;
    private readonly DataJson<IdReferenceJson> folder;

    protected override System.Type EqualityContract => typeof(DocumentFileJsonLinks);
    public DataJson<IdReferenceJson> Documentable
    {
        get => documentable;
        init => documentable = value;
    }
    public DataJson<IdReferenceJson> Folder
    {
        get => folder;
        init => folder = value;
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("DocumentFileJsonLinks");
        builder.Append(" { ");
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The separator is added only when the base wrote members. Then both links are always
        // printed and true is returned.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("Documentable = ");
        // The link is printed through its own ToString after a cast to object.
        builder.Append((object?)this.Documentable);
        builder.Append(", ");
        builder.Append("Folder = ");
        builder.Append((object?)this.Folder);
        return true;
    }

    /// <summary>
    /// Mixes the two links into the base hash with the same multiply-and-add step used for
    /// commands, so two links objects with equal base state and equal references hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<DataJson<IdReferenceJson>>.Default.GetHashCode(this.documentable);
            hashCode = hashCode * -1521134295 + EqualityComparer<DataJson<IdReferenceJson>>.Default.GetHashCode(this.folder);
            return hashCode;
        }
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this means "same instance, or base equal and both links
    /// equal". The links of other are compared only after base.Equals returns true.
    /// </summary>
    public virtual bool Equals(DocumentFileJsonLinks? other) => object.ReferenceEquals(this, other) || base.Equals(other)
        && EqualityComparer<DataJson<IdReferenceJson>>.Default.Equals(this.documentable, other.documentable)
        && EqualityComparer<DataJson<IdReferenceJson>>.Default.Equals(this.folder, other.folder)
        ;

    /// <summary>
    /// The copy used by with-expressions keeps both references from the original. A with that
    /// replaces Folder therefore still carries the original Documentable.
    /// </summary>
    protected DocumentFileJsonLinks(DocumentFileJsonLinks original) : base(original)
    {
        this.documentable = original.documentable;
        this.folder = original.folder;
    }
}

public partial record DocumentFileJsonLinks
{
    public DocumentFileJsonLinks() : base()
    {
    }
}
