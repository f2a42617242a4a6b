/*
 * Record that refers to another object by Id through IdReferenceJson and adds a
 * PolymorphicObjectType and a string Identifier. The generic form gives the record text, hash and
 * equality over those two members. The non-generic form fixes the key type to object and delegates
 * to it, apart from Id(), which unwraps a System.Text.Json JsonElement key into a string or long.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace CYNOVIA.Clio.Entities.Json;

[DebuggerDisplay(value: "{ " + nameof(Type) + "}: {" + nameof(Identifier) + "}")]
public record PolymorphicObjectJson<TKey> : IdReferenceJson<TKey>
{
    public PolymorphicObjectType Type { get; init; }
    public string Identifier { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Identifier);

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("PolymorphicObjectJson");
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
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Type = ");
        builder.Append(Type.ToString());
        builder.Append(", Identifier = ");
        builder.Append(Identifier);
        return true;
    }
    public override int GetHashCode()
    {
        return ((base.GetHashCode() * -1521134295) + EqualityComparer<PolymorphicObjectType>.Default.GetHashCode(this.Type)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Identifier);
    }
    public virtual bool Equals(PolymorphicObjectJson<TKey> other)
    {
        return (object)this == other || base.Equals(other) && EqualityComparer<PolymorphicObjectType>.Default.Equals(this.Type, other.Type) && EqualityComparer<string>.Default.Equals(this.Identifier, other.Identifier);
    }
}
public record PolymorphicObjectJson : PolymorphicObjectJson<object>
{
    /// <summary>
    /// A key deserialized into an object arrives as a JsonElement; a string element yields its text
    /// and a number element its Int64 value, so 42 becomes a boxed long 42.
    /// </summary>
    public object Id()
    {
        object value = base.Id;
        // A null or non-JsonElement key makes this null, and the value is returned unchanged.
        JsonElement? element = value as JsonElement?;
        if (element.HasValue)
        {
            JsonElement e = element.Value;
            if (e.ValueKind == JsonValueKind.String)
            {
                value = e.GetString();
            }
            else if (e.ValueKind == JsonValueKind.Number)
            {
                // GetInt64 throws FormatException for numbers that do not fit a long, such as 1.5;
                // elements of any other kind are returned still wrapped.
                value = e.GetInt64();
            }
        }
        return value;
    }
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("PolymorphicObjectJson");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }
    /// <summary>
    /// Adds no members of its own, so the output matches the generic record's apart from the type
    /// name.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    public virtual bool Equals(PolymorphicObjectJson other)
    {
        return (object)this == other || base.Equals(other);
    }
}
