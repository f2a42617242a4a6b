/*
 * Models a search request and builds a tree of filters that each render themselves as query
 * condition text. Callers build filters through the SearchRequestFilters factory, which reuses
 * four shared constant filters and folds trivial cases such as empty id lists and And or Or groups
 * that are empty or short-circuit. Each filter record produces its text in GetSearchString. And
 * and Or groups join their children's text recursively inside parentheses. Field comparisons join
 * a field name, an operator string and a value supplied by subclasses, and string values pass
 * through QuoteString before they are embedded.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json
{
    /// <summary>
    /// The collections default to empty arrays rather than default(ImmutableArray), so reading
    /// Length or enumerating them on a request built without them does not throw.
    /// </summary>
    public record SearchRequest : DisplayRecord
    {
        public bool? Search_All { get; init; }

        public ImmutableArray<string> Fields { get; init; } = [];

        public ImmutableArray<ISearchRequestFilter> Where { get; init; } = [];

        public ImmutableArray<IOrderByParameter> OrderBy { get; init; } = [];

        public ILimitParameter? Limit { get; init; }
    }

    public static class SearchRequestFilters
    {
        /// <summary>
        /// Shared instances. And and Or test children against Always_False and Always_True with
        /// record equality, so any AlwaysSearchRequestFilter holding the same Value also matches.
        /// </summary>
        public static SearchRequestFilter Always_True { get; } = new AlwaysSearchRequestFilter() { Value = true };
        public static SearchRequestFilter Always_False { get; } = new AlwaysSearchRequestFilter() { Value = false };
        public static SearchRequestFilter Include_Active { get; } = new RecordStatusSearchRequestFilter() { Include_Active = true, Include_Deleted = false };
        public static SearchRequestFilter Include_Deleted { get; } = new RecordStatusSearchRequestFilter() { Include_Active = false, Include_Deleted = true };

        public static SearchRequestFilter Custom(string Where)
        {
            return new CustomSearchRequestFilter() { Filter = Where };
        }
        /// <summary>
        /// Both flags true needs no status restriction and gives Always_True. Both false can match
        /// nothing and gives Always_False. Otherwise the single matching status filter is returned.
        /// </summary>
        public static SearchRequestFilter Include(bool Active, bool Deleted)
        {
            SearchRequestFilter x;
            if (Active)
            {
                if (Deleted)
                {
                    x = Always_True;
                }
                else
                {
                    x = Include_Active;
                }
            }
            else if (Deleted)
            {
                x = Include_Deleted;
            }
            else
            {
                x = Always_False;
            }

            return x;
        }
        public static SearchRequestFilter Always(bool Value)
        {
            if (Value == false)
                return Always_False;
            return Always_True;
        }
        public static SearchRequestFilter Id_In(params IEnumerable<string> Ids)
        {
            // ToArray makes a private copy, and the marshal call wraps that array without copying
            // again, so later changes to the caller's collection cannot reach the filter.
            return Optimize(new IdSearchRequestFilter() { Ids = ImmutableCollectionsMarshal.AsImmutableArray(Ids.ToArray()) });
        }
        public static SearchRequestFilter ParentContentFolderId_In(params IEnumerable<string> Ids)
        {
            return Optimize(new ParentContentFolderIdFilter() { Ids = ImmutableCollectionsMarshal.AsImmutableArray(Ids.ToArray()) });
        }
        public static SearchRequestFilter ContentDocumentId_In(params IEnumerable<string> Ids)
        {
            return Optimize(new ContentDocumentIdFilter() { Ids = ImmutableCollectionsMarshal.AsImmutableArray(Ids.ToArray()) });
        }

        /// <summary>
        /// An empty id list can match no record, so it is replaced by Always_False. Any non-empty
        /// list is returned unchanged.
        /// </summary>
        public static SearchRequestFilter Optimize(this ReferenceSearchRequestFilter Input)
        {
            SearchRequestFilter ReturnResult = Input;

            if (Input.Ids.Length == 0)
            {
                ReturnResult = Always_False;
            }

            return ReturnResult;
        }

        public static SearchRequestFilter And(IEnumerable<ISearchRequestFilter> Input)
        {
            // Distinct drops children that are equal by record equality, e.g. [A, A, Always_False]
            // becomes [A, Always_False], which then collapses to Always_False. A single remaining
            // child is still wrapped in an AndSearchRequestFilter.
            ImmutableArray<ISearchRequestFilter> Children = [.. Input.Distinct()];

            SearchRequestFilter ReturnResult = new AndSearchRequestFilter() { Children = Children };

            if (Children.Length == 0)
            {
                ReturnResult = Always_True;
            }
            else if (Children.Any(x => (x as SearchRequestFilter) == Always_False))
            {
                ReturnResult = Always_False;
            }

            return ReturnResult;
        }

        public static SearchRequestFilter Or(IEnumerable<ISearchRequestFilter> Input)
        {
            // Mirror of And: no children gives Always_False, because an empty disjunction matches
            // nothing, and any Always_True child makes the whole group Always_True.
            ImmutableArray<ISearchRequestFilter> Children = [.. Input.Distinct()];

            SearchRequestFilter ReturnResult = new OrSearchRequestFilter() { Children = Children };

            if (Children.Length == 0)
            {
                ReturnResult = Always_False;
            }
            else if (Children.Any(x => (x as SearchRequestFilter) == Always_True))
            {
                ReturnResult = Always_True;
            }

            return ReturnResult;
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped. The reverse order would double the
        /// backslash just added for each quote. Example: O'Brien becomes 'O\'Brien'. A null input
        /// interpolates as empty text, giving ''.
        /// </summary>
        public static string QuoteString(string Input)
        {
            return $"'{Input?.Replace("\\", "\\\\").Replace("'", "\\'")}'";
        }
    }

    public record AndSearchRequestFilter : AggregateSearchRequestFilter
    {
        public override string GetSearchString()
        {
            // With no children this renders the same text as Always_True.
            string InnerSearchString = SearchRequestFilters.Always_True.GetSearchString();

            if (Children.Length > 0)
            {
                InnerSearchString = string.Join(" AND ", Children.Select(x => x.GetSearchString()));
                // The parentheses keep the group's precedence intact when it is nested inside
                // another And or Or.
                InnerSearchString = "(" + InnerSearchString + ")";
            }

            return InnerSearchString;
        }
    }
    public record OrSearchRequestFilter : AggregateSearchRequestFilter
    {
        public override string GetSearchString()
        {
            string InnerSearchString = SearchRequestFilters.Always_True.GetSearchString();

            if (Children.Length > 0)
            {
                InnerSearchString = string.Join(" OR ", Children.Select(x => x.GetSearchString()));
                // Parenthesised for the same reason as in AndSearchRequestFilter, so an OR group
                // nested in an AND group is not split by operator precedence.
                InnerSearchString = "(" + InnerSearchString + ")";
            }

            return InnerSearchString;
        }
    }
    public abstract record AggregateSearchRequestFilter : SearchRequestFilter
    {
        public ImmutableArray<ISearchRequestFilter> Children { get; init; } = [];
    }

    public record AlwaysSearchRequestFilter : SearchRequestFilter
    {
        public bool Value { get; init; }

        public override string GetSearchString()
        {
            // Comparing the Id field with itself gives a condition that every row satisfies, or
            // that no row satisfies when negated.
            if (!Value)
            {
                return SearchRequestFields.Id + " != " + SearchRequestFields.Id;
            }
            return SearchRequestFields.Id + " = " + SearchRequestFields.Id;
        }
    }
    public record ParentContentFolderIdFilter : ReferenceSearchRequestFilter
    {
        protected override string GetFilterField()
        {
            return SearchRequestFields.ParentContentFolderId;
        }
    }
    public record ContentDocumentIdFilter : ReferenceSearchRequestFilter
    {
        protected override string GetFilterField()
        {
            return SearchRequestFields.ContentDocumentId;
        }
    }
    public abstract record CompareFieldSearchRequestFilter : CompareFieldSearchRequestFilterBase
    {
        public required string Field { get; init; }

        /// <summary>
        /// The field name is emitted verbatim, without quoting or escaping.
        /// </summary>
        protected override string GetFilterField()
        {
            return Field;
        }
    }
    public record CompareStringFieldSearchRequestFilter : CompareFieldSearchRequestFilter
    {
        public required string Value { get; init; }

        protected override string GetFilterValue()
        {
            // Escaped and single-quoted, so the value is read as a string literal in the rendered
            // condition.
            return SearchRequestFilters.QuoteString(Value);
        }
    }

    public abstract record CompareFieldSearchRequestFilterBase : SearchRequestFilter
    {
        public required SearchRequestOperator Operator { get; init; }

        protected abstract string GetFilterField();
        protected abstract string GetFilterValue();

        /// <summary>
        /// Subclasses supply the field and value text, and this method joins them with the operator
        /// text, separated by single spaces. Example: field Name with value O'Brien renders as
        /// Name, the operator text, then 'O\'Brien'.
        /// </summary>
        public override string GetSearchString()
        {
            string LeftExpression = GetFilterField();
            string Operation = Operator.GetOperatorString();
            string RightExpression = GetFilterValue();

            return $"{LeftExpression} {Operation} {RightExpression}";
        }
    }
}
