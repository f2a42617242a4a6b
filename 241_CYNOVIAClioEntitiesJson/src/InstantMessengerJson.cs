/*
 * Immutable instant-messenger record keyed by a long through JsonBase, with a Name and an Address,
 * plus a static set of category names. Text, hash and equality extend the JsonBase result with
 * Name then Address, and the debugger display shows the same two values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

[DebuggerDisplay(value: "{ " + nameof(Name) + "}: {" + nameof(Address) + "}")]
public record InstantMessengerJson : JsonBase<long, InstantMessengerJson>
{
    public string Name { get; init; }
    public string Address { get; init; }
    /// <summary>
    /// After the base entries, Name goes to the builder's Type part and Address to its Data part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Name).Data.Add(Address);

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("InstantMessengerJson");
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

        builder.Append("Name = ");
        builder.Append(Name);
        builder.Append(", Address = ");
        builder.Append(Address);
        return true;
    }
    public override int GetHashCode()
    {
        // Hashes the base, then Name, then Address, the same members Equals compares, so equal
        // records get equal hashes.
        return ((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Name)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Address);
    }
    public virtual bool Equals(InstantMessengerJson other)
    {
        return (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.Name, other.Name) && EqualityComparer<string>.Default.Equals(this.Address, other.Address);
    }
}
public static class InstantMessengerJsonNames
{
    public static string Unknown => nameof(Unknown);
    public static string Other => nameof(Other);
    public static string Work => nameof(Work);
    public static string Personal => nameof(Personal);

    /// <summary>
    /// Built once at type initialization from the constant names; this set has Personal where the
    /// email-address names have Home.
    /// </summary>
    public static RegionalizedString UnknownText { get; } = Unknown.AsText();
    public static RegionalizedString OtherText { get; } = Other.AsText();
    public static RegionalizedString WorkText { get; } = Work.AsText();
    public static RegionalizedString PersonalText { get; } = Personal.AsText();
}
