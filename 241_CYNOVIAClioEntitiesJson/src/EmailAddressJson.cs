/*
 * Immutable email-address record keyed by a long through JsonBase, plus a static set of category
 * names. The record's text, hash and equality each extend the JsonBase result with Address, Name
 * and Default_Email in that order. The names class pairs each category string with a
 * RegionalizedString built once from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

public record EmailAddressJson : JsonBase<long, EmailAddressJson>
{
    public string Address { get; init; }
    public string Name { get; init; }
    public bool Default_Email { get; init; }
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("EmailAddressJson");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }
    /// <summary>
    /// Adds ", " only when the base wrote something, then always returns true; a null Address or
    /// Name appends nothing after its label.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Address = ");
        builder.Append(Address);
        builder.Append(", Name = ");
        builder.Append(Name);
        builder.Append(", Default_Email = ");
        builder.Append(Default_Email.ToString());
        return true;
    }
    public override int GetHashCode()
    {
        return ((((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Address)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Name)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.Default_Email);
    }
    public virtual bool Equals(EmailAddressJson other)
    {
        // Reference equality short-circuits; otherwise JsonBase must agree before Address, Name
        // and Default_Email are compared, strings by ordinal case-sensitive equality.
        return (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.Address, other.Address) && EqualityComparer<string>.Default.Equals(this.Name, other.Name) && EqualityComparer<bool>.Default.Equals(this.Default_Email, other.Default_Email);
    }
}
public static class EmailAddressJsonNames
{
    public static string Unknown => nameof(Unknown);
    public static string Other => nameof(Other);
    public static string Home => nameof(Home);
    public static string Work => nameof(Work);

    /// <summary>
    /// Initialized once when the class is first used, by passing the matching name to AsText; the
    /// string properties above are constants from nameof.
    /// </summary>
    public static RegionalizedString UnknownText { get; } = Unknown.AsText();
    public static RegionalizedString OtherText { get; } = Other.AsText();
    public static RegionalizedString HomeText { get; } = Home.AsText();
    public static RegionalizedString WorkText { get; } = Work.AsText();
}
