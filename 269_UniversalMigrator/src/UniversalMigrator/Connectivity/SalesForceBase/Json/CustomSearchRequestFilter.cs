using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Represents a filter to be used with a custom filter query.
/// </summary>
public record CustomSearchRequestFilter : SearchRequestFilter
{
    /// <summary>
    /// Runtime type of <see cref="CustomSearchRequestFilter"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(CustomSearchRequestFilter);

    /// <summary>
    /// Gets the filter query to be used custom scenarios where filter operations are not yet available in the framework.
    /// </summary>
    public required string Filter { get; init; }

    /// <summary>
    /// Gets the custom filter query as the search string.
    /// </summary>
    public override string GetSearchString() => Filter;

	/// <summary>
	/// Filter text is printed as given, with no quoting or encoding.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("CustomSearchRequestFilter");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		// The separator follows the base only when the base printed something.
		var oa = base.PrintMembers(builder);
		if (oa)
			builder.Append("; ");
        builder.Append("Filter");
        builder.Append(" = ");
        builder.Append(Filter);
		return true;
	}

	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		// Filter is required, so it is set whenever the object is built through an initializer.
		return base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Filter);
    }

    [ExcludeFromCodeCoverage]
	public virtual bool Equals(CustomSearchRequestFilter? other)
	{
		// Comparison is ordinal on the raw text, so filters that differ only in spacing or case
		// are not equal.
		return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(Filter, other.Filter);
    }
}
