/*
 * Typed search values that all render their value as display text through one abstract method.
 * They also add the value to their debugger display.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.MFiles;

public abstract record BaseSearchValue<T> : DisplayRecord, ISearchValue
{
    public required T Value { get; init; }

    public abstract string GetValueAsString();

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
}

public record StringSearchValue : BaseSearchValue<string>
{
    public override string GetValueAsString() => Value;
}

public record BooleanSearchValue : BaseSearchValue<bool>
{
    /// <summary>
    /// Booleans render as the words Yes and No, not as True and False.
    /// </summary>
    public override string GetValueAsString() => Value ? "Yes" : "No";
}

public record LookupSearchValue : BaseSearchValue<ImmutableArray<long>>
{
    /// <summary>
    /// Ids are joined with a comma and a space, so 3 and 17 give "3, 17" and an empty array gives
    /// "".
    /// </summary>
    public override string GetValueAsString() => string.Join(", ", Value);
}

public record DateSearchValue : BaseSearchValue<DateTime>
{
    /// <summary>
    /// In this custom format ':' is the current culture's time separator, and the literal comma
    /// sits between the date part and the time part.
    /// </summary>
    public override string GetValueAsString() => Value.ToString("yyyy-MM-dd, HH:mm:ss");
}

public record IntSearchValue : BaseSearchValue<int>
{
    /// <summary>
    /// Number formatting here follows the current culture.
    /// </summary>
    public override string GetValueAsString() => Value.ToString();
}

public record LongSearchValue : BaseSearchValue<long>
{
    public override string GetValueAsString() => Value.ToString();
}

public record DoubleSearchValue : BaseSearchValue<double>
{
    public override string GetValueAsString() => Value.ToString();
}

public record FloatSearchValue : BaseSearchValue<float>
{
    public override string GetValueAsString() => Value.ToString();
}

public record DecimalSearchValue : BaseSearchValue<decimal>
{
    public override string GetValueAsString() => Value.ToString();
}
