/*
 * Immutable phone-number record keyed by a long through JsonBase, holding a Number, a Name and a
 * Primary flag, plus a static catalogue of phone categories. Text, hash and equality each extend
 * the JsonBase result with Number, Name and Primary in that order. The debugger attribute shows
 * Name then Number.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

[DebuggerDisplay(value: "{ " + nameof(Name) + "}: {" + nameof(Number) + "}")]
public record PhoneNumberJson : JsonBase<long, PhoneNumberJson>
{
    public string Number { get; init; }
    public string Name { get; init; }
    public bool Primary { get; init; }
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("PhoneNumberJson");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }
    /// <summary>
    /// Returns true every time; when the base writes nothing the output reads, for example,
    /// "PhoneNumberJson { Number = 555, Name = Work, Primary = True }".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Number = ");
        builder.Append(Number);
        builder.Append(", Name = ");
        builder.Append(Name);
        builder.Append(", Primary = ");
        builder.Append(Primary.ToString());
        return true;
    }
    public override int GetHashCode()
    {
        // Number, Name and Primary are folded in after the base hash; null strings contribute zero
        // through the default comparer.
        return (((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Number)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Name)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.Primary);
    }
    public virtual bool Equals(PhoneNumberJson other)
    {
        // Stops at the first unequal member after the reference check and the JsonBase comparison.
        return (object)this == other || base.Equals(other) &&EqualityComparer<string>.Default.Equals(this.Number, other.Number) && EqualityComparer<string>.Default.Equals(this.Name, other.Name) && EqualityComparer<bool>.Default.Equals(this.Primary, other.Primary);
    }
}
public static class PhoneNumberJsonNames
{
    public static string Unknown => nameof(Unknown);
    public static string Other => nameof(Other);
    public static string Work => nameof(Work);
    public static string Home => nameof(Home);
    public static string Mobile => nameof(Mobile);
    public static string Fax => nameof(Fax);
    public static string Pager => nameof(Pager);
    public static string Skype => nameof(Skype);
    /// <summary>
    /// Each Text property is created once, when the class is first touched, from the constant
    /// string of the same name via AsText.
    /// </summary>
    public static RegionalizedString UnknownText { get; } = Unknown.AsText();
    public static RegionalizedString OtherText { get; } = Other.AsText();
    public static RegionalizedString WorkText { get; } = Work.AsText();
    public static RegionalizedString HomeText { get; } = Home.AsText();
    public static RegionalizedString MobileText { get; } = Mobile.AsText();
    public static RegionalizedString FaxText { get; } = Fax.AsText();
    public static RegionalizedString PagerText { get; } = Pager.AsText();
    public static RegionalizedString SkypeText { get; } = Skype.AsText();
}
