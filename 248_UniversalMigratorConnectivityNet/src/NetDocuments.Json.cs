using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.NetDocuments
{
    /// <summary>
    /// Json type for results of a search.
    /// </summary>
    public record SearchResultPageJson : SearchResultPageJson<NevJson>
    {
	    /// <inheritdoc />
		protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

	    /// <inheritdoc />
		public override int GetHashCode() => base.GetHashCode();

	    /// <inheritdoc />
		public virtual bool Equals(SearchResultPageJson? other) => ReferenceEquals(this, other) || base.Equals(other);
    }

    /// <summary>
    /// Json type for results of a search.
    /// </summary>
    /// <typeparam name="TJson">Type of items found by the search.</typeparam>
    public record SearchResultPageJson<TJson> : JsonBase
	    where TJson : JsonBase
    {
	    /// <summary>
	    /// Multiplier used to combine the hash codes of the members.
	    /// </summary>
	    private const int HashMultiplier = -1521134295;

	    /// <summary>
	    /// Item found.
	    /// </summary>
	    private readonly ImmutableList<TJson> results;

	    /// <summary>
	    /// Token used to retrieve additional results when multiple pages exist.
	    /// </summary>
	    private readonly string skipToken;

	    /// <summary>
	    /// Total number of results in all pages.
	    /// </summary>
	    private readonly long totalFound;

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddCount(this.Results)
			.Postfix.AddExpression(this.TotalFound);

	    /// <inheritdoc />
		protected override bool PrintMembers(StringBuilder builder)
	    {
		    // The base prints its own members first and reports whether it wrote any, so the
		    // separator goes in only when something precedes these members.
		    if (base.PrintMembers(builder)) builder.Append(", ");
		    builder.Append($"{nameof(this.Results)} = ");
		    builder.Append($"{this.Results}");
		    builder.Append($", {nameof(this.SkipToken)} = ");
		    builder.Append($"{this.SkipToken}");
		    builder.Append($", {nameof(this.TotalFound)} = ");
		    builder.Append($"{this.TotalFound}");
		    return true;
	    }

	    /// <inheritdoc />
		public override int GetHashCode()
	    {
		    // Starting from the base hash keeps members declared higher in the record chain part
		    // of the result, matching Equals, which also calls the base first.
		    var hash = base.GetHashCode();
		    // Each step multiplies by a large odd constant before adding; int overflow wraps
		    // silently here, which is expected and does not throw.
		    hash = hash * HashMultiplier + EqualityComparer<ImmutableList<TJson>>.Default.GetHashCode(this.results);
		    // The default string comparer returns zero for a null token, so a page without a skip
		    // token still hashes.
		    hash = hash * HashMultiplier + EqualityComparer<string>.Default.GetHashCode(this.skipToken);
		    return hash * HashMultiplier + EqualityComparer<long>.Default.GetHashCode(this.totalFound);
	    }

	    /// <inheritdoc />
		public virtual bool Equals(SearchResultPageJson<TJson>? other) => ReferenceEquals(this, other) ||
	                                                                      (base.Equals(other) &&
	                                                                       EqualityComparer<ImmutableList<TJson>>.Default.Equals(this.results, other.results) &&
	                                                                       EqualityComparer<string>.Default.Equals(this.skipToken, other.skipToken) &&
	                                                                       EqualityComparer<long>.Default.Equals(this.totalFound, other.totalFound));

	    /// <summary>
        /// Creates a copy of another search result page.
        /// </summary>
        /// <param name="original">Page to copy.</param>
        protected SearchResultPageJson(SearchResultPageJson<TJson> original) : base(original)
        {
            // The copy shares the same immutable list instance; since it cannot change, copies
            // made by with-expressions stay independent.
            results      = original.results;
            skipToken    = original.skipToken;
            totalFound   = original.totalFound;
        }

        /// <summary>
        /// Creates an empty search result page.
        /// </summary>
        public SearchResultPageJson()
        {
            // Starting with an empty list keeps Results non-null on an empty page, so callers can
            // count or enumerate it without a null check.
            results = ImmutableList.Create<TJson>();
        }

        /// <summary>
        /// Item found.
        /// </summary>
        public ImmutableList<TJson> Results
        {
            get => results;
            init => results = value;
        }

        /// <summary>
        /// Token used to retrieve additional results when multiple pages exist.
        /// </summary>
        public string SkipToken
        {
            // A null or absent token is left as it arrived; the constructor never sets a default
            // for it.
            get => skipToken;
            init => skipToken = value;
        }

        /// <summary>
        /// Total number of results in all pages.
        /// </summary>
        public long TotalFound
        {
            // This counts results across all pages, so it can exceed the size of Results on any
            // single page.
            get => totalFound;
            init => totalFound = value;
        }
    }
}
