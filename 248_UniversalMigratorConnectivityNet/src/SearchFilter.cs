/*
 * Builds the query-string parameters for a document search from immutable filter records.
 * SearchFilter holds paging, selection, ordering and workspace options and turns them into a fixed
 * set of keys in GetUriParameters, asking the virtual GetCriteria hook for the q value.
 * TextSearchFilter supplies that hook from its Criteria text. SearchFilters keeps two shared
 * preset filters: one with default settings and one that also selects a fixed list of detail
 * fields. Equality, hashing and printing are written out by hand so each derived record chains to
 * its base and adds its own members.
 */
using static UniversalMigrator.Connectivity.NetDocuments.AttributeDefinitions;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.NetDocuments;

public abstract record SearchFilter : DisplayRecord, IEquatable<SearchFilter>
{
    private readonly long? pageSize;
    private readonly string? skipToken;
    private readonly bool include_Workspaces;
    /// <summary>
    /// Starts empty rather than null, so the Select over it in GetUriParameters can run on a filter
    /// whose ids were never set.
    /// </summary>
    private readonly ImmutableHashSet<long> attributeDefinitionIds = ImmutableHashSet.Create<long>();
    private readonly ImmutableHashSet<string> fields = ImmutableHashSet.Create<string>();
    private readonly string? orderBy;

    public long? PageSize { get => pageSize; init => pageSize = value; }
    public string? SkipToken { get => skipToken; init => skipToken = value; }
    public bool Include_Workspaces { get => include_Workspaces; init => include_Workspaces = value; }
    public ImmutableHashSet<long> AttributeDefinitionIds { get => attributeDefinitionIds; init => attributeDefinitionIds = value; }
    public ImmutableHashSet<string> Fields { get => fields; init => fields = value; }
    public string? OrderBy { get => orderBy; init => orderBy = value; }

    /// <summary>
    /// Base hook for the q parameter, where an empty string means no criteria. An override may
    /// return null, which GetUriParameters turns into an empty string.
    /// </summary>
    protected virtual string? GetCriteria() => string.Empty;
    public virtual Dictionary<string, string> GetUriParameters()
    {
        // Yields the include value only when Include_Workspaces is true; when it is false, the
        // sequence handed to JoinComma is empty.
        string include_Workspaces =
            new[]
                { (Include_Workspaces, "include_workspaces") }
                .Where(x => x.Item1)
                .Select(x => x.Item2)
                .JoinComma(1);
        string? criteria = GetCriteria();
        // Each attribute definition id is mapped through DescriptionId before joining; a set holds
        // no duplicate ids, so none repeats here.
        List<string> attributeDefinitionIds = AttributeDefinitionIds.Select(x => $"{DescriptionId(x)}").ToList();
        List<string> selected = new();
        selected.Add(Fields);
        selected.Add(attributeDefinitionIds);
        string select = selected.JoinComma(1);
        // Every key is always present, with an empty string for an unset option. PageSize is
        // interpolated, so 50 becomes "50" and null becomes "".
        return new() {
            { "q", criteria ?? "" },
            { "pageSize", $"{PageSize}" },
            { "select", select ?? "" },
            { "include", include_Workspaces ?? "" },
            { "orderby", OrderBy ?? "" },
            { "skipToken", SkipToken ?? "" }
        };
    }
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(nameof(SearchFilter));
        builder.Append(" { ");
        // PrintMembers here always returns true, so a space always comes before the closing brace,
        // as in "SearchFilter { PageSize = 50, ... }".
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(nameof(PageSize)).Append(" = ");
        builder.Append(PageSize.ToString());
        builder.Append(", ");
        builder.Append(nameof(SkipToken)).Append(" = ");
        builder.Append((object?)SkipToken);
        builder.Append(", ");
        builder.Append(nameof(Include_Workspaces)).Append(" = ");
        builder.Append(Include_Workspaces.ToString());
        builder.Append(", ");
        builder.Append(nameof(AttributeDefinitionIds)).Append(" = ");
        builder.Append((object?)AttributeDefinitionIds);
        builder.Append(", ");
        builder.Append(nameof(Fields)).Append(" = ");
        builder.Append((object?)Fields);
        builder.Append(", ");
        builder.Append(nameof(OrderBy)).Append(" = ");
        builder.Append((object?)OrderBy);
        return true;
    }
    /// <summary>
    /// Folds the base hash and each field in the same order Equals compares them, so equal filters
    /// hash alike.
    /// </summary>
    public override int GetHashCode() => ((((((base.GetHashCode() * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(pageSize)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(skipToken)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(include_Workspaces)) * -1521134295 + EqualityComparer<ImmutableHashSet<long>>.Default.GetHashCode(attributeDefinitionIds)) * -1521134295 + EqualityComparer<ImmutableHashSet<string>>.Default.GetHashCode(fields)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(orderBy));
    /// <summary>
    /// The two sets use default equality, which for ImmutableHashSet is by reference. A filter
    /// copied with `with` stays equal to its source, but one given a new set with the same contents
    /// does not.
    /// </summary>
    public virtual bool Equals(SearchFilter? other) => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<long?>.Default.Equals(pageSize, other.pageSize) && EqualityComparer<string?>.Default.Equals(skipToken, other.skipToken) && EqualityComparer<bool>.Default.Equals(include_Workspaces, other.include_Workspaces) && EqualityComparer<ImmutableHashSet<long>>.Default.Equals(attributeDefinitionIds, other.attributeDefinitionIds) && EqualityComparer<ImmutableHashSet<string>>.Default.Equals(fields, other.fields) && EqualityComparer<string?>.Default.Equals(orderBy, other.orderBy);
    #region Constructors

    /// <summary>
    /// Copy constructor behind `with` expressions. The sets are shared rather than cloned; being
    /// immutable, they can only be replaced through init.
    /// </summary>
    protected SearchFilter(SearchFilter original) : base(original)
    {
        pageSize = original.pageSize;
        skipToken = original.skipToken;
        include_Workspaces = original.include_Workspaces;
        attributeDefinitionIds = original.attributeDefinitionIds;
        fields = original.fields;
        orderBy = original.orderBy;
    }

    protected SearchFilter() { }

    #endregion
}
public static class SearchFilters
{
    public static ConditionSearchFilter Basic { get; }
    public static ConditionSearchFilter Detail { get; }
    public static ImmutableHashSet<string> DetailFields { get; }

    static SearchFilters()
    {
        // Runs once, before the first use of any member; both presets are then shared by every
        // caller.
        Basic = new ConditionSearchFilter();
        DetailFields = ImmutableHashSet.Create<string>(
        [
            "entry.id",
            "title",
            "entry.clientMatter",
            "coEdit.dateUpdated",
            "coEdit.updatedBy",
            "attributes.description"
        ]);
        // Differs from Basic only in its selected fields, which GetUriParameters puts into the
        // select parameter.
        Detail = new ConditionSearchFilter { Fields = DetailFields };
    }
}
public record TextSearchFilter : SearchFilter, IEquatable<TextSearchFilter>
{
    private readonly string criteria = string.Empty;

    public string Criteria { get => criteria; init => criteria = value; }

    /// <summary>
    /// Supplies the search text as q. Criteria starts as an empty string, so an unset filter sends
    /// an empty q.
    /// </summary>
    protected override string? GetCriteria() => Criteria;
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(nameof(TextSearchFilter));
        builder.Append(" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append(nameof(Criteria)).Append(" = ");
        builder.Append((object?)Criteria);
        return true;
    }
    public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(criteria);
    public virtual bool Equals(TextSearchFilter? other) => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(criteria, other.criteria);
    #region Constructors

    /// <summary>
    /// Copies criteria after the base copy constructor has copied the shared search settings.
    /// </summary>
    protected TextSearchFilter(TextSearchFilter original) : base(original)
    {
        criteria = original.criteria;
    }

    public TextSearchFilter() { }

    #endregion
}
