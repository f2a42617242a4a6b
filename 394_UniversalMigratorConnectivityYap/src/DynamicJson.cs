/*
 * Layered records for JSON objects: a base, a layer that adds Attributes, and a layer that adds
 * Relationships. Each layer's PrintMembers calls its base first and then appends its own member,
 * so ToString lists members from the base upward. Each layer's hash combines the base hash with
 * its new member's hash.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Yapp;

public record DynamicJson : JsonBase
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(DynamicJson));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

    public override int GetHashCode() => base.GetHashCode();
}

public record DynamicJson<TAttributes> : DynamicJson
{
    public TAttributes? Attributes { get; init; }

    /// <summary>
    /// nameof drops generic arguments, so every generic layer prints "DynamicJson { ... }" and the
    /// type arguments are not shown.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(DynamicJson));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The ", " separator is added only when the base printed something. This layer always
        // returns true because it always writes Attributes.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Attributes));
        builder.Append(" = ");
        builder.Append(Attributes);
        return true;
    }

    /// <summary>
    /// Hash is base hash times -1521134295 plus the member's hash. For example, a base hash of 1
    /// with an Attributes hash of 5 gives -1521134290.
    /// </summary>
    public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<TAttributes?>.Default.GetHashCode(Attributes);
}

public record DynamicJson<TAttributes, TLinks> : DynamicJson<TAttributes>
{
    public TLinks? Relationships { get; init; }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(DynamicJson));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Same chaining as the layer above, so the output reads "Attributes = ..., Relationships =
    /// ..." after any base members.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Relationships));
        builder.Append(" = ");
        builder.Append(Relationships);
        return true;
    }

    public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<TLinks?>.Default.GetHashCode(Relationships);
}

/// <summary>
/// Attribute bag record that keeps the same record-style ToString, printed under its own name.
/// </summary>
public record DynamicJsonAttributes : JsonRecord
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(DynamicJsonAttributes));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

    public override int GetHashCode() => base.GetHashCode();
}
