/*
 * Immutable discount record built on JsonRecord, holding a rate, a discount type, a note and an
 * optional early-payment rate and period. ToString, PrintMembers, GetHashCode and Equals all start
 * from the JsonRecord result and then add the five own properties in the same order. A property
 * added here must therefore be added to each of them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Text.Json;

namespace CYNOVIA.Clio.Entities.Json;

[DebuggerDisplay(value: "{ " + nameof(Type) + "}: {" + nameof(Rate) + "} {" + nameof(Note) + "}")]
public record DiscountJson : JsonRecord
{
    public decimal Rate { get; init; }
    public DiscountType Type { get; init; }
    public string Note { get; init; }
    public decimal? Early_Payment_Rate { get; init; }
    public int? Early_Payment_Period { get; init; }

    /// <summary>
    /// Base entries come first; then Type, Rate and Note go to the builder's Type, Data and Postfix
    /// parts, so the early-payment values are not shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Rate).Postfix.Add(Note);


    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("DiscountJson");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }
    /// <summary>
    /// Always returns true, so ToString adds a space before the closing brace; a null Note or
    /// early-payment value leaves its label followed by nothing.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Rate = ");
        builder.Append(Rate.ToString());
        builder.Append(", Type = ");
        builder.Append(Type.ToString());
        builder.Append(", Note = ");
        builder.Append(Note);
        builder.Append(", Early_Payment_Rate = ");
        builder.Append(Early_Payment_Rate.ToString());
        builder.Append(", Early_Payment_Period = ");
        builder.Append(Early_Payment_Period.ToString());
        return true;
    }
    public override int GetHashCode()
    {
        // Each step multiplies the running hash by one constant and adds the next member's hash,
        // so the same values in a different order hash differently.
        return (((((((base.GetHashCode() * -1521134295) + EqualityComparer<decimal>.Default.GetHashCode(this.Rate)) * -1521134295) + EqualityComparer<DiscountType>.Default.GetHashCode(this.Type)) * -1521134295) + EqualityComparer<string>.Default.GetHashCode(this.Note)) * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(this.Early_Payment_Rate)) * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(this.Early_Payment_Period);
    }
    public virtual bool Equals(DiscountJson other)
    {
        // A reference match returns at once; otherwise the cast picks JsonRecord's typed Equals,
        // then members compare in order and stop at the first difference.
        return (object)this == other || base.Equals((JsonRecord)other) && EqualityComparer<decimal>.Default.Equals(this.Rate, other.Rate) && EqualityComparer<DiscountType>.Default.Equals(this.Type, other.Type) && EqualityComparer<string>.Default.Equals(this.Note, other.Note) && EqualityComparer<decimal?>.Default.Equals(this.Early_Payment_Rate, other.Early_Payment_Rate) && EqualityComparer<int?>.Default.Equals(this.Early_Payment_Period, other.Early_Payment_Period);
    }
}
