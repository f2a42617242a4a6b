/*
 * Holds a calendar date as separate nullable day, month and year numbers alongside a string named
 * CorrectedDateTimeOffset, all write-once through init accessors. The debugger display shows only
 * that string, yet equality and hashing compare all four fields after the JsonBase part, so two
 * dates that display alike can still be unequal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts.Details;

#pragma warning disable CS9113, CA1034, CA1054, CA1056, CA1062, CA1819, CA2227, CS0109, S1104
public record LocalDateJson : JsonBase, IEquatable<LocalDateJson>
{
    // instance
    // private readonly fields
    private readonly string correctedDateTimeOffset;
    /// <summary>
    /// Each part may be null on its own, so a partial date can be held, for example a year with no
    /// month or day.
    /// </summary>
    private readonly long? day;
    private readonly long? month;
    private readonly long? year;
    
    // constructors
    protected LocalDateJson(LocalDateJson original) : base(original)
    {
        // Copies every field for `with` clones; keep this in step with the field list.
        correctedDateTimeOffset = original.correctedDateTimeOffset;
        day = original.day;
        month = original.month;
        year = original.year;
        
    }
    
    public LocalDateJson() {}
    
    // properties
    protected override Type EqualityContract => typeof(LocalDateJson);
    public string CorrectedDateTimeOffset
    {
        get => correctedDateTimeOffset;
        init => correctedDateTimeOffset = value;
    }
    public long? Day
    {
        get => day;
        init => day = value;
    }
    public long? Month
    {
        get => month;
        init => month = value;
    }
    public long? Year
    {
        get => year;
        init => year = value;
    }
    
    // methods
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(CorrectedDateTimeOffset);
    /// <summary>
    /// Each step multiplies the running hash by the same constant and adds the next field's hash,
    /// so field order matters; a null field adds 0 through EqualityComparer.
    /// </summary>
    public override int GetHashCode() => (((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(correctedDateTimeOffset)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(day)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(month)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(year);
    public virtual bool Equals(LocalDateJson? other) => (ReferenceEquals(this, other)) || ((base.Equals((JsonBase)other)) && (EqualityComparer<string>.Default.Equals(correctedDateTimeOffset, other?.correctedDateTimeOffset)) && (EqualityComparer<long?>.Default.Equals(day, other?.day)) && (EqualityComparer<long?>.Default.Equals(month, other?.month)) && (EqualityComparer<long?>.Default.Equals(year, other?.year)));
}
#pragma warning restore CS9113, CA1034, CA1054, CA1056, CA1062, CA1819, CA2227, CS0109, S1104
