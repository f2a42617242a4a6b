/*
 * Gives a document file resource a record type of its own by binding JsonBase to
 * DocumentFileJsonAttributes and DocumentFileJsonLinks. No members are added, so equality, hashing
 * and printing depend entirely on the base plus this type's EqualityContract.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record DocumentFileJson
:
    JsonBase<DocumentFileJsonAttributes, DocumentFileJsonLinks>,
    IEquatable<DocumentFileJson>
{
    protected override System.Type EqualityContract => typeof(DocumentFileJson);
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("DocumentFileJson");
        builder.Append(" { ");
        // When the base prints nothing, the output is "DocumentFileJson { }". Otherwise the base
        // members go between the braces, followed by one space.
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode() => base.GetHashCode();

    public virtual bool Equals(DocumentFileJson? other) => object.ReferenceEquals(this, other) || base.Equals(other);

    protected DocumentFileJson(DocumentFileJson original) : base(original)
    {
    }
}

public partial record DocumentFileJson
{
    public DocumentFileJson() : base()
    {
    }

}
