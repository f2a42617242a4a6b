/*
 * LayoutPrefs holds three scale settings read from a LayoutPrefs XML element as raw strings,
 * without parsing them as numbers, so "1" and "1.0" stay distinct and unequal. Its ToString,
 * PrintMembers, GetHashCode and Equals each start from DisplayRecord and then process
 * HorizontalScale, VerticalScale and FontSizeScale in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName = "LayoutPrefs")]
public record LayoutPrefs : DisplayRecord,
    IEquatable<LayoutPrefs>
{
    [XmlElement(ElementName = "HorizontalScale")]
    public string? HorizontalScale { get; init; }

    [XmlElement(ElementName = "VerticalScale")]
    public string? VerticalScale { get; init; }

    [XmlElement(ElementName = "FontSizeScale")]
    public string? FontSizeScale { get; init; }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("LayoutPrefs");
        builder.Append(" { ");
        // PrintMembers here always returns true, so the closing brace is always preceded by a
        // space, e.g. "LayoutPrefs { HorizontalScale = 1, VerticalScale = 2, FontSizeScale = 3 }"
        // when base writes nothing.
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
        builder.Append("HorizontalScale = ");
        builder.Append((object?)HorizontalScale);
        builder.Append(", ");
        builder.Append("VerticalScale = ");
        builder.Append((object?)VerticalScale);
        builder.Append(", ");
        builder.Append("FontSizeScale = ");
        builder.Append((object?)FontSizeScale);
        return true;
    }

    public override int GetHashCode()
    {
        return (((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(HorizontalScale)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(VerticalScale)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(FontSizeScale));
    }

    public virtual bool Equals(LayoutPrefs? other)
    {
        // String comparison is case-sensitive and ordinal, so a scale of "A" does not match "a";
        // null matches only null.
        return (object)this == other || ((base.Equals((DisplayRecord?)other) && EqualityComparer<string?>.Default.Equals(HorizontalScale, other.HorizontalScale)) && EqualityComparer<string?>.Default.Equals(VerticalScale, other.VerticalScale)) && EqualityComparer<string?>.Default.Equals(FontSizeScale, other.FontSizeScale);
    }
}
