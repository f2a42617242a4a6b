/*
 * Holds the fields of one time entry in public settable properties: strings, flags, two durations,
 * two long values, two decimal amounts and three IdRecord<string> references. It also writes out
 * by hand the members a record would otherwise generate, namely ToString and PrintMembers for
 * text, GetHashCode and Equals for value comparison, and a copy constructor. Each of these calls
 * the JsonRecord<string> base first and then handles the same properties in the same order. Any
 * property added here must be added to all of them, or two different instances will compare or
 * print alike, or a copy will drop the value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// Every property has a public setter, so an instance can change after it is created. GetHashCode
/// reads every property, so changing an instance while it is a dictionary key or a set element
/// leaves it filed under its old hash.
/// </summary>
public record class TimeActivityGraphqlJson
    : JsonRecord<string>
{
    /// <summary>
    /// Reports this exact type, so equality code following the record pattern can tell an instance
    /// of this type from one of another type derived from the same base.
    /// </summary>
    protected override Type EqualityContract
        => typeof(TimeActivityGraphqlJson);

    public string ActivityCode { get; set; }
    public bool AmountIncludesTax { get; set; }
    public bool CreatedByAutoTime { get; set; }
    public string Description { get; set; }
    public double BillableDuration { get; set; }
    public double Duration { get; set; }
    public long FeeDate { get; set; }
    public IdRecord<string> FeeEarnerStaff { get; set; }
    public long FeeType { get; set; }
    public bool Finalized { get; set; }
    public bool IsBillable { get; set; }
    public bool IsDeleted { get; set; }
    public bool IsInvoicedExternally { get; set; }
    public IdRecord<string> Invoice { get; set; }
    public bool IsTaxExempt { get; set; }
    public IdRecord<string> Matter { get; set; }
    public decimal Rate { get; set; }
    public decimal Tax { get; set; }
    public string UtbmsTaskCode { get; set; }
    public bool Waived { get; set; }
    public string __TypeName { get; set; }

    /// <summary>
    /// Adds the Description value to the data the base display builder already collected, so the
    /// debugger summary shows which entry it is.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Data.Add(Description);

    /// <summary>
    /// Produces text of the form "TimeActivityGraphqlJson { &lt;base members&gt;, ActivityCode =
    /// ..., ... }". PrintMembers here always returns true, so the space before the closing brace is
    /// always added.
    /// </summary>
    public override string ToString()
    {
        var Result = new StringBuilder();
        Result.Append("TimeActivityGraphqlJson { ");
        if (PrintMembers(Result))
            Result.Append(' ');
        Result.Append('}');

        return Result.ToString();
    }

    /// <summary>
    /// Writes the base members first and adds the ", " separator only when the base reports that it
    /// wrote something. Null strings add nothing after their label. Numbers and flags go through
    /// ToString with the current culture, so a Rate of 12.50m prints "12.50" and a Duration of 1.5
    /// may print "1,5" under a comma-decimal culture.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("ActivityCode = ");
        builder.Append(ActivityCode);
        builder.Append(", AmountIncludesTax = ");
        builder.Append(AmountIncludesTax.ToString());
        builder.Append(", CreatedByAutoTime = ");
        builder.Append(CreatedByAutoTime.ToString());
        builder.Append(", Description = ");
        builder.Append(Description);
        builder.Append(", BillableDuration = ");
        builder.Append(BillableDuration.ToString());
        builder.Append(", Duration = ");
        builder.Append(Duration.ToString());
        builder.Append(", FeeDate = ");
        builder.Append(FeeDate.ToString());
        builder.Append(", FeeEarnerStaff = ");
        // Append(object) writes nothing for a null reference; otherwise it writes the IdRecord's
        // own ToString text.
        builder.Append(FeeEarnerStaff);
        builder.Append(", FeeType = ");
        builder.Append(FeeType.ToString());
        builder.Append(", Finalized = ");
        builder.Append(Finalized.ToString());
        builder.Append(", IsBillable = ");
        builder.Append(IsBillable.ToString());
        builder.Append(", IsDeleted = ");
        builder.Append(IsDeleted.ToString());
        builder.Append(", IsInvoicedExternally = ");
        builder.Append(IsInvoicedExternally.ToString());
        builder.Append(", Invoice = ");
        builder.Append(Invoice);
        builder.Append(", IsTaxExempt = ");
        builder.Append(IsTaxExempt.ToString());
        builder.Append(", Matter = ");
        builder.Append(Matter);
        builder.Append(", Rate = ");
        builder.Append(Rate.ToString());
        builder.Append(", Tax = ");
        builder.Append(Tax.ToString());
        builder.Append(", UtbmsTaskCode = ");
        builder.Append(UtbmsTaskCode);
        builder.Append(", Waived = ");
        builder.Append(Waived.ToString());
        builder.Append(", __TypeName = ");
        builder.Append(__TypeName);
        return true;
    }

    /// <summary>
    /// Folds each property into the base hash: the running value is multiplied by Factor and the
    /// member's hash is added. For example, with a base hash of 0, the first step gives
    /// h(ActivityCode) and the second gives h(ActivityCode)*Factor + h(AmountIncludesTax). Because
    /// of the multiplication, the order matters, so swapping two string values between properties
    /// usually changes the result.
    /// </summary>
    public override int GetHashCode()
    {
        const int Factor = -1521134295;
        var Hash = base.GetHashCode();
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(ActivityCode);
        Hash = Hash * Factor + EqualityComparer<bool>.Default.GetHashCode(AmountIncludesTax);
        Hash = Hash * Factor + EqualityComparer<bool>.Default.GetHashCode(CreatedByAutoTime);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(Description);
        // EqualityComparer<double> uses double.Equals, which treats NaN as equal to NaN, so a NaN
        // duration still hashes and compares consistently with Equals.
        Hash = Hash * Factor + EqualityComparer<double>.Default.GetHashCode(BillableDuration);
        Hash = Hash * Factor + EqualityComparer<double>.Default.GetHashCode(Duration);
        Hash = Hash * Factor + EqualityComparer<long>.Default.GetHashCode(FeeDate);
        Hash = Hash * Factor + EqualityComparer<IdRecord<string>>.Default.GetHashCode(FeeEarnerStaff);
        Hash = Hash * Factor + EqualityComparer<long>.Default.GetHashCode(FeeType);
        Hash = Hash * Factor + EqualityComparer<bool>.Default.GetHashCode(Finalized);
        Hash = Hash * Factor + EqualityComparer<bool>.Default.GetHashCode(IsBillable);
        Hash = Hash * Factor + EqualityComparer<bool>.Default.GetHashCode(IsDeleted);
        Hash = Hash * Factor + EqualityComparer<bool>.Default.GetHashCode(IsInvoicedExternally);
        Hash = Hash * Factor + EqualityComparer<IdRecord<string>>.Default.GetHashCode(Invoice);
        Hash = Hash * Factor + EqualityComparer<bool>.Default.GetHashCode(IsTaxExempt);
        Hash = Hash * Factor + EqualityComparer<IdRecord<string>>.Default.GetHashCode(Matter);
        // decimal.Equals treats 1.5m and 1.50m as equal and their hashes match, even though
        // PrintMembers prints them differently.
        Hash = Hash * Factor + EqualityComparer<decimal>.Default.GetHashCode(Rate);
        Hash = Hash * Factor + EqualityComparer<decimal>.Default.GetHashCode(Tax);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(UtbmsTaskCode);
        Hash = Hash * Factor + EqualityComparer<bool>.Default.GetHashCode(Waived);
        Hash = Hash * Factor + EqualityComparer<string>.Default.GetHashCode(__TypeName);
        return Hash;
    }

    /// <summary>
    /// Returns true right away for the same reference. Otherwise it requires the base to agree and
    /// then compares each property in the same order GetHashCode uses, stopping at the first
    /// mismatch. The three IdRecord values are compared through their own Equals, not by reference.
    /// </summary>
    public virtual bool Equals(TimeActivityGraphqlJson other)
        => ((object)this == other) || (base.Equals(other)
            && EqualityComparer<string>.Default.Equals(ActivityCode, other.ActivityCode)
            && EqualityComparer<bool>.Default.Equals(AmountIncludesTax, other.AmountIncludesTax)
            && EqualityComparer<bool>.Default.Equals(CreatedByAutoTime, other.CreatedByAutoTime)
            && EqualityComparer<string>.Default.Equals(Description, other.Description)
            && EqualityComparer<double>.Default.Equals(BillableDuration, other.BillableDuration)
            && EqualityComparer<double>.Default.Equals(Duration, other.Duration)
            && EqualityComparer<long>.Default.Equals(FeeDate, other.FeeDate)
            && EqualityComparer<IdRecord<string>>.Default.Equals(FeeEarnerStaff, other.FeeEarnerStaff)
            && EqualityComparer<long>.Default.Equals(FeeType, other.FeeType)
            && EqualityComparer<bool>.Default.Equals(Finalized, other.Finalized)
            && EqualityComparer<bool>.Default.Equals(IsBillable, other.IsBillable)
            && EqualityComparer<bool>.Default.Equals(IsDeleted, other.IsDeleted)
            && EqualityComparer<bool>.Default.Equals(IsInvoicedExternally, other.IsInvoicedExternally)
            && EqualityComparer<IdRecord<string>>.Default.Equals(Invoice, other.Invoice)
            && EqualityComparer<bool>.Default.Equals(IsTaxExempt, other.IsTaxExempt)
            && EqualityComparer<IdRecord<string>>.Default.Equals(Matter, other.Matter)
            && EqualityComparer<decimal>.Default.Equals(Rate, other.Rate)
            && EqualityComparer<decimal>.Default.Equals(Tax, other.Tax)
            && EqualityComparer<string>.Default.Equals(UtbmsTaskCode, other.UtbmsTaskCode)
            && EqualityComparer<bool>.Default.Equals(Waived, other.Waived)
            && EqualityComparer<string>.Default.Equals(__TypeName, other.__TypeName)
            );

    /// <summary>
    /// Used by with-expressions to make the copy. The base state is copied first, then each
    /// property is assigned from the original.
    /// </summary>
    protected TimeActivityGraphqlJson(TimeActivityGraphqlJson original)
        : base(original)
    {
        ActivityCode = original.ActivityCode;
        AmountIncludesTax = original.AmountIncludesTax;
        CreatedByAutoTime = original.CreatedByAutoTime;
        Description = original.Description;
        BillableDuration = original.BillableDuration;
        Duration = original.Duration;
        FeeDate = original.FeeDate;
        FeeEarnerStaff = original.FeeEarnerStaff;
        FeeType = original.FeeType;
        Finalized = original.Finalized;
        IsBillable = original.IsBillable;
        IsDeleted = original.IsDeleted;
        IsInvoicedExternally = original.IsInvoicedExternally;
        Invoice = original.Invoice;
        IsTaxExempt = original.IsTaxExempt;
        Matter = original.Matter;
        Rate = original.Rate;
        Tax = original.Tax;
        UtbmsTaskCode = original.UtbmsTaskCode;
        Waived = original.Waived;
        __TypeName = original.__TypeName;
    }

    /// <summary>
    /// Declaring the copy constructor stops the compiler from generating a default constructor, so
    /// this one is needed for creating an empty instance and filling it through the setters.
    /// </summary>
    public TimeActivityGraphqlJson() { }
}
