namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Contains helper methods for creating <see cref="SearchValue"/>s  for advanced search.
/// </summary>
public static class SearchValues
{
    /// <summary>
    /// A range encompassing any valid date
    /// </summary>
    /// <remarks>
    /// Works with the API, ND api translates MinValue/MaxValue in the range incorrectly.
    /// </remarks>
    public static AbsoluteDateSearchValue AnyDate { get; } = DateRange(DateTimeOffset.MinValue, DateTimeOffset.MaxValue);

    /// <summary>
    /// Creates a new <see cref="StringSearchValue" />
    /// </summary>
    /// <param name="Value">The value to use in the search.</param>
    /// <param name="Tolerance">The matching operator to be applied to the search query.</param>
    public static StringSearchValue Create(string Value, SearchToleranceOperator Tolerance = SearchToleranceOperator.Exactly)
        => new() { Tolerance = Tolerance, Value = Value };

    /// <summary>
    /// Creates a <see cref="SearchValue"/> for a date range of +/- the provided value
    /// </summary>
    public static RelativeDateSearchValue DateRange(long Offset)
    {
        // An absolute of 30 runs from 30 before now, until 30 from now, rather than between.
        return DateRange(-Offset, +Offset);
    }

    /// <summary>
    /// Both are offsets from now in the range's units. BeforeNow must already be signed, e.g. -30
    /// for 30 units ago.
    /// </summary>
    public static RelativeDateSearchValue DateRange(long BeforeNow, long AfterNow) => new()
    {
        From = BeforeNow,
        Till = AfterNow
    };

    /// <summary>
    /// Both ends are inclusive, with From expected to come before Till.
    /// </summary>
    public static AbsoluteDateSearchValue DateRange(DateTimeOffset From, DateTimeOffset Till) => new()
    {
        From = From,
        Till = Till
    };
}
