/*
 * Holds the Clio tag ids that one migrated activity resolves to, grouped into five slots: UTBMS
 * tasks, activities and expenses, expense categories and activity descriptions. The public AddItem
 * overloads take API entities, reduce them to ids and merge those ids into the matching slot
 * through the private AddItem. Every merge returns a new copy through a record `with` expression,
 * so callers must keep the returned value. The JSON form doubles as the string identity and as the
 * format that TryParse reads back.
 */
namespace UniversalMigrator.Inject.Clio;
#nullable enable

using System.Collections.Immutable;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;
using CYNOVIA.Clio.Entities.Json;

/// <summary>
/// Represents a result for activity tags
/// </summary>
internal record ActivityTagResult : DisplayRecord, IHasId<string>, IParsable<ActivityTagResult>
{
    private readonly ActivityTagResultItem? _UtbmsTasks;
    private readonly ActivityTagResultItem? _UtbmsActivities;
    private readonly ActivityTagResultItem? _UtbmsExpenses;
    private readonly ActivityTagResultItem? _ExpenseCategories;
    private readonly ActivityTagResultItem? _ActivityDescriptions;

    /// <summary>
    /// The UTBMS tasks
    /// </summary>
    public ActivityTagResultItem? UtbmsTasks
    {
        get => _UtbmsTasks;
        init => _UtbmsTasks = value;
    }

    /// <summary>
    /// The UTBMS activities
    /// </summary>
    public ActivityTagResultItem? UtbmsActivities
    {
        get => _UtbmsActivities;
        init => _UtbmsActivities = value;
    }

    /// <summary>
    /// The UTBMS expenses
    /// </summary>
    public ActivityTagResultItem? UtbmsExpenses
    {
        get => _UtbmsExpenses;
        init => _UtbmsExpenses = value;
    }

    /// <summary>
    /// The expense categories
    /// </summary>
    public ActivityTagResultItem? ExpenseCategories
    {
        get => _ExpenseCategories;
        init => _ExpenseCategories = value;
    }

    /// <summary>
    /// The activity descriptions
    /// </summary>
    public ActivityTagResultItem? ActivityDescriptions
    {
        get => _ActivityDescriptions;
        init => _ActivityDescriptions = value;
    }

    /// <summary>
    /// Indicates if there are any items
    /// </summary>
    public Boolean HasAny()
    {
        // True as soon as one of the five slots holds a non-null Values list with at least one id.
        // Slots that are null, or whose Values is null or empty, do not count.
        return new ActivityTagResultItem?[]
            {
                UtbmsTasks,
                UtbmsActivities,
                UtbmsExpenses,
                ExpenseCategories,
                ActivityDescriptions
            }.Where(x => x?.Values?.Any() == true)
            .Any();
    }

    /// <summary>
    /// Adds the given value as a <see cref="ActivityDescriptionJson"/> entry
    /// </summary>
    public ActivityTagResult AddItem(IEnumerable<ActivityDescriptionJson>? Input)
    {
        // Null entries become null ids here. The private AddItem drops them, so a null element in
        // Input is ignored rather than causing an error.
        var oIds = Input
            ?.Select<ActivityDescriptionJson?, Int64?>(x => x is not null
                ? x.Id
                : default(Int64?))
            .ToList();

        return this with
        {
            ActivityDescriptions = AddItem(ActivityDescriptions, oIds)
        };
    }

    /// <summary>
    /// Adds the given value as a <see cref="ExpenseCategoryJson"/> entry
    /// </summary>
    public ActivityTagResult AddItem(IEnumerable<ExpenseCategoryJson>? Input)
    {
        var oIds = Input
            ?.Select<ExpenseCategoryJson?, Int64?>(x => x is not null
                ? x.Id
                : default(Int64?))
            .ToList();

        return this with
        {
            ExpenseCategories = AddItem(ExpenseCategories, oIds)
        };
    }

    /// <summary>
    /// Adds the given value as a <see cref="UtbmsCodeJson"/> entry
    /// </summary>
    public ActivityTagResult AddItem(IEnumerable<UtbmsCodeJson>? Input)
    {
        // Groups the ids by UTBMS type. A lookup indexer yields an empty sequence for a type with
        // no entries, so each slot below gets an empty batch rather than failing. Codes of any
        // other type are not placed in any slot.
        var oGroupings = Input
            .EmptyIfNull()
            .WhereIsNotNull()
            .ToLookup(x => x.Type, x => x is not null
                ? x.Id
                : default(Int64?));

        return this with
        {
            UtbmsActivities = AddItem(UtbmsActivities, oGroupings?[UtbmsCodeType.UtbmsActivity]),
            UtbmsExpenses = AddItem(UtbmsExpenses, oGroupings?[UtbmsCodeType.UtbmsExpense]),
            UtbmsTasks = AddItem(UtbmsTasks, oGroupings?[UtbmsCodeType.UtbmsTask])
        };
    }

    /// <summary>
    /// Merges the slot's existing ids with the new non-null ids, with existing ids first, and
    /// removes duplicates while keeping first-seen order. For example, existing [3, 5] plus new [5,
    /// null, 7] gives [3, 5, 7]. If the merged set is empty, Target is returned as it was, which
    /// may be null.
    /// </summary>
    private ActivityTagResultItem? AddItem(ActivityTagResultItem? Target, IEnumerable<Int64?>? Ids)
    {
        var oResult = Target;
        var oCombined = new List<Int64>();

        oCombined.Add((Target?.Values).EmptyIfNull<Int64>());
        oCombined.Add(Ids.EmptyIfNull().WhereIsNotNull());

        var oDistinctCombined = oCombined
            .Distinct()
            .ToImmutableArray();

        // Only builds a new item when there is at least one id, so an empty input never turns a
        // null slot into an empty item.
        if (oDistinctCombined.Any() is true)
        {
            oResult = new ActivityTagResultItem
            {
                Values = oDistinctCombined
            };
        }

        return oResult;
    }

    #region IHasId<string> Members

    /// <summary>
    /// The identity is the full JSON text, so two results share an id only when they serialize
    /// identically.
    /// </summary>
    String IHasId<String>.Id => ToString();
    #endregion

    #region IParsable<ActivityTagResult> Members

    /// <summary>
    /// Parses <paramref name="s"/> into a <see cref="ActivityTagResult"/> value
    /// </summary>
    public static ActivityTagResult Parse(String s, IFormatProvider? provider)
    {
        if (TryParse(s, provider, out var oResult))
        {
            return oResult;
        }

        // Throws without a message; TryParse gives no detail about why parsing failed.
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Attempts to parse <paramref name="s"/> into an <see cref="ActivityTagResult"/> value
    /// </summary>
    public static Boolean TryParse([NotNullWhen(true)] String? s, IFormatProvider? provider, [MaybeNullWhen(false)] out ActivityTagResult result)
    {
        var bResult = false;

        result = default;

        // Any deserializer exception is swallowed and reported only as a false return. A null
        // result, such as from a JSON null literal, also counts as failure.
        try
        {
            var oResult = ConfiguredJsonSerializers.Default.Deserialize<ActivityTagResult>(s);

            if (oResult is not null)
            {
                result = oResult;
                bResult = true;
            }
        }
        catch (Exception x)
        {
            x.Ignore();
        }

        return bResult;
    }
    #endregion

    #region Object Members

    /// <summary>
    /// Returns the <see cref="string"/> representation of this value
    /// </summary>
    public override String ToString()
    {
        return ConfiguredJsonSerializers.Default.Serialize(this);
    }

    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // Adds the separator only when the base record wrote members, so the output never begins
        // with a stray comma.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append($"{nameof(UtbmsTasks)} = ");
        builder.Append(UtbmsTasks);
        builder.Append($", {nameof(UtbmsActivities)} = ");
        builder.Append(UtbmsActivities);
        builder.Append($", {nameof(UtbmsExpenses)} = ");
        builder.Append(UtbmsExpenses);
        builder.Append($", {nameof(ExpenseCategories)} = ");
        builder.Append(ExpenseCategories);
        builder.Append($", {nameof(ActivityDescriptions)} = ");
        builder.Append(ActivityDescriptions);

        return true;
    }
    #endregion
}
