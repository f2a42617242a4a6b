/*
 * Factory overloads that wrap a raw value in its typed search value record, one overload per
 * supported input type. The typed Value extensions on the second builder stage reach these through
 * overload resolution.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.MFiles;
public static class ISearchValues
{
    public static StringSearchValue Create(string Value)
    {
        return new StringSearchValue()
        {
            Value = Value
        };
    }
    public static BooleanSearchValue Create(bool Value)
    {
        return new BooleanSearchValue()
        {
            Value = Value
        };
    }
    /// <summary>
    /// A long array maps to a LookupSearchValue, and the ImmutableArray is stored as given.
    /// </summary>
    public static LookupSearchValue Create(ImmutableArray<long> Value)
    {
        return new LookupSearchValue()
        {
            Value = Value
        };
    }
    public static DateSearchValue Create(DateTime Value)
    {
        return new DateSearchValue()
        {
            Value = Value
        };
    }
    /// <summary>
    /// int and long have separate overloads, so a literal 5 yields an IntSearchValue, not a
    /// LongSearchValue.
    /// </summary>
    public static IntSearchValue Create(int Value)
    {
        return new IntSearchValue()
        {
            Value = Value
        };
    }
    public static LongSearchValue Create(long Value)
    {
        return new LongSearchValue()
        {
            Value = Value
        };
    }
    public static DoubleSearchValue Create(double Value)
    {
        return new DoubleSearchValue()
        {
            Value = Value
        };
    }
    public static FloatSearchValue Create(float Value)
    {
        return new FloatSearchValue()
        {
            Value = Value
        };
    }
    public static DecimalSearchValue Create(decimal Value)
    {
        return new DecimalSearchValue()
        {
            Value = Value
        };
    }
}
