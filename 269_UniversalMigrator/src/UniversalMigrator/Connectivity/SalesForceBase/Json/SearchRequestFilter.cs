using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Defines common properties of any filter to be applied when requesting details on Salesforce resources.
/// </summary>
public abstract record SearchRequestFilter : DisplayRecord, ISearchRequestFilter
{
    /// <summary>
    /// Runtime type of <see cref="SearchRequestFilter"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(SearchRequestFilter);

    /// <summary>
    /// Initializes default <see cref="SearchRequestFilter"/>.
    /// </summary>
    protected SearchRequestFilter()
    {
    }

    /// <summary>
    /// Initializes a new <see cref="SearchRequestFilter"/> copying the same property values from <paramref name="original"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected SearchRequestFilter(SearchRequestFilter original) : base(original)
    {
    }

    /// <summary>
    /// Gets the filter as a search string that is URI-Encoded, expecting to come after "q" URI argument started.
    /// </summary>
    /// <returns>
    /// Returns a filter.
    /// </returns>
    public abstract string GetSearchString();

	/// <summary>
	/// Abstract root of every filter; derived types override ToString to print their own name.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("SearchRequestFilter");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		// Has no fields of its own, so it adds nothing after the DisplayRecord members.
		return base.PrintMembers(builder);
	}

	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		return base.GetHashCode();
    }

    [ExcludeFromCodeCoverage]
	public virtual bool Equals(SearchRequestFilter? other)
	{
		// EqualityContract is compared through the base, so filters of different concrete types
		// stay unequal.
		return ReferenceEquals(this, other) || base.Equals(other);
    }
}
