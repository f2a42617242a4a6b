/*
 * Immutable postal-address record keyed by a long through JsonBase, holding name, street, city,
 * province, postal code, country and a Primary flag, plus a static set of address category names.
 * ToString, PrintMembers, GetHashCode and Equals each start from the JsonBase result and walk the
 * seven properties in declaration order. A new property has to be added to all four so that equal
 * records keep equal hashes and print the same.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

[DebuggerDisplay(value: "{ " + nameof(Name) + "}: {" + nameof(Street) + "}")]
public record PostalAddressJson : JsonBase<long, PostalAddressJson>
{
    public string Name { get; init; }
    public string Street { get; init; }
    public string City { get; init; }
    public string Province { get; init; }
    public string Postal_Code { get; init; }
    public string Country { get; init; }
    public bool Primary { get; init; }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("PostalAddressJson");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }
    /// <summary>
    /// Always returns true; null address parts print as an empty value after their label, such as
    /// "Province = , Postal_Code = ".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Name = ");
        builder.Append(Name);
        builder.Append(", Street = ");
        builder.Append(Street);
        builder.Append(", City = ");
        builder.Append(City);
        builder.Append(", Province = ");
        builder.Append(Province);
        builder.Append(", Postal_Code = ");
        builder.Append(Postal_Code);
        builder.Append(", Country = ");
        builder.Append(Country);
        builder.Append(", Primary = ");
        builder.Append(Primary.ToString());
        return true;
    }
    public override int GetHashCode()
    {
        // Seven rounds of multiply-by-constant-then-add, one per property, so swapping two address
        // lines changes the hash even though the same strings appear.
        return (((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Name)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Street)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.City)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Province)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Postal_Code)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Country)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.Primary);
    }
    public virtual bool Equals(PostalAddressJson other)
    {
        // Address strings compare case-sensitively and ordinally, so "Main St" and "main st" make
        // the records unequal.
        return (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.Name, other.Name) && EqualityComparer<string>.Default.Equals(this.Street, other.Street) && EqualityComparer<string>.Default.Equals(this.City, other.City) && EqualityComparer<string>.Default.Equals(this.Province, other.Province) && EqualityComparer<string>.Default.Equals(this.Postal_Code, other.Postal_Code) && EqualityComparer<string>.Default.Equals(this.Country, other.Country) && EqualityComparer<bool>.Default.Equals(this.Primary, other.Primary);
    }
}
/// <summary>
/// Holds only Home, Work, Billing and Other, with no Unknown entry; each Text property is built
/// once from its name via AsText.
/// </summary>
public static class PostalAddressJsonNames
{
    public static string Home => nameof(Home);
    public static string Work => nameof(Work);
    public static string Billing => nameof(Billing);
    public static string Other => nameof(Other);

    public static RegionalizedString HomeText { get; } = Home.AsText();
    public static RegionalizedString WorkText { get; } = Work.AsText();
    public static RegionalizedString BillingText { get; } = Billing.AsText();
    public static RegionalizedString OtherText { get; } = Other.AsText();
}
