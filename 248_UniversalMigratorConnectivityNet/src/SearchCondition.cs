using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// A single or aggregate search to allow constructing queries with a contained tree structure
/// </summary>
public abstract record SearchCondition : DisplayRecord
{
    public abstract string GetSearchString();
    public abstract SearchCondition Invert();
    public abstract IEnumerable<SingleSearchCondition> GetConditions();

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(GetSearchString());
    }

    protected SearchCondition() { }
}

/// <summary>
/// Extensions for <see cref="SearchCondition"/> to make handling them in our library helpers nicer
/// </summary>
public static class SearchConditionExtensions
{
    /// <summary>
    /// A condition that is already aggregate is returned unchanged, so And appends to it rather
    /// than nesting it. A null receiver yields an empty aggregate.
    /// </summary>
    internal static AggregateSearchCondition AsAggregate(this SearchCondition This)
    {
        // It's already aggregate
        if (This is AggregateSearchCondition Existing) return Existing;

        // Create a new one with just this condition in it
        return new AggregateSearchCondition
        {
            Conditions = new[] { This }.WhereIsNotNull().ToImmutableList()
        };
    }

    /// <summary>
    /// Converts a collection of criterias into <see cref="StringSearchValue"/> taking into account the supported fields/string mapping
    /// </summary>
    /// <param name="Field">The field type were searching</param>
    /// <param name="Criteria">The values</param>
    /// <param name="Tolerance">The tolerance to apply to each value</param>
    private static SearchValue[] CriteriaFromStrings(SearchField Field, IEnumerable<string?> Criteria, SearchToleranceOperator Tolerance)
    {
        // Create a new list of criteria, converted into a search value
        var SearchCriteria = Criteria.ToList();

        // "all folders and subfolders based on the work folderID (i.e. /1562/)" you should 
        // prefix your value with a slash like '/folder/'
        if (Field == SearchField.Folder)
        {
            // Folder values are slash-wrapped, e.g. 1562 becomes /1562/, and values left blank are
            // dropped. Other fields keep null or blank entries as they are.
            SearchCriteria = SearchCriteria.Select(x => EnvIdHelpers.FormatSlash(x)).WhereIsNotBlank().ToList();
        }

        // Create the values for all our criteria. 
        var Values = SearchCriteria.Select(x => SearchValues.Create(x, Tolerance)).ToArray();

        // All done
        return Values;
    }

    /// <summary>
    /// Creates a new condition, combining the two where both will be met
    /// </summary>
    public static AggregateSearchCondition And(this SearchCondition This, SearchField Field, SearchConditionOperator Operator, params SearchValue[] AnyCriteria)
    {
        // Create the new single-search
        var Single = Create(Field, Operator, AggregateSearchValueOperator.Or, AnyCriteria);

        // Now just piggy-back
        return This.And(Single);
    }

    /// <summary>
    /// Creates a new condition, combining the two where both will be met
    /// </summary>
    public static AggregateSearchCondition And(this SearchCondition This, SearchField Field, SearchToleranceOperator Tolerance, SearchConditionOperator Operator, params string[] AnyCriteria)
    {
        // All values share one tolerance, and the Create call ORs them, so any one value can
        // satisfy the field.
        var Values = CriteriaFromStrings(Field, AnyCriteria, Tolerance);

        return This.And(Field, Operator, Values);
    }

    public static AggregateSearchCondition And(this SearchCondition This, SearchField Field, SearchToleranceOperator Tolerance, params string[] AnyCriteria)
    {
        // Use the default operator of match
        return This.And(Field, Tolerance, SearchConditionOperator.Matches, AnyCriteria);
    }

    /// <summary>
    /// A bare string defaults to an exact match. Pass a tolerance to get a wildcard match instead.
    /// </summary>
    public static AggregateSearchCondition And(this SearchCondition This, SearchField Field, params string[] AnyCriteria)
    {
        // Use the default operator of exact match, as this seems like the more better default option
        return And(This, Field, SearchToleranceOperator.Exactly, AnyCriteria);
    }

    public static AggregateSearchCondition And(this SearchCondition This, SearchField Field, params SearchValue[] AnyCriteria)
    {
        // Use the default operator of match
        return And(This, Field, SearchConditionOperator.Matches, AnyCriteria);
    }

    /// <summary>
    /// Creates a new condition, combining the two where both will be met
    /// </summary>
    public static AggregateSearchCondition And(this SearchCondition This, params SearchCondition[] Conditions)
    {
        // Records are immutable, so this returns a new aggregate with null conditions skipped. The
        // receiver is left unchanged.
        var Aggregate = This.AsAggregate();
        return Aggregate with
        {
            Conditions = Aggregate.Conditions.AddRange(Conditions.WhereIsNotNull())
        };
    }

    /// <summary>
    /// Performs an inversion
    /// </summary>
    public static IEnumerable<SearchCondition> Invert(this IEnumerable<SearchCondition> This)
    {
        // Inversion is lazy. A null sequence and null items give no output instead of throwing.
        return This.EmptyIfNull().WhereIsNotNull().Select(x => x.Invert());
    }

    /// <summary>
    /// The values are ORed inside one field, and the array is copied so later edits to it don't
    /// leak into the condition.
    /// </summary>
    internal static SingleSearchCondition Create(SearchField Field, SearchConditionOperator FieldOperator, AggregateSearchValueOperator AggregateOperator, params SearchValue[] Criteria)
    {
        return new SingleSearchCondition
        {
            Field = Field,
            Operator = FieldOperator,
            Criteria = new AggregateSearchValue
            {
                Operator = AggregateOperator,
                // We want to transform the array, not concat te   iterator - we dont care
                Criteria = [.. Criteria]
            }
        };
    }
}
