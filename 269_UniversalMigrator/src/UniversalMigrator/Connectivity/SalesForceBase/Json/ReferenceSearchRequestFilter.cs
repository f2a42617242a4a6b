using System.Diagnostics.CodeAnalysis;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Defines the base operations and properties available when filtering requests by references (e.g. Id or Parent) record details of Salesforce resources.
/// </summary>
public abstract record ReferenceSearchRequestFilter : SearchRequestFilter
{
    /// <summary>
    /// Runtime type of <see cref="ReferenceSearchRequestFilter"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(ReferenceSearchRequestFilter);

    /// <summary>
    /// Gets the immutable list of reference identifiers available.
    /// </summary>
    public ImmutableArray<string> Ids { get; init; }

    /// <summary>
    /// Initializes default <see cref="ReferenceSearchRequestFilter"/>.
    /// </summary>
    protected ReferenceSearchRequestFilter()
    {
        // Starts empty rather than default, so a filter built without Ids still enumerates safely
        // and yields the always-false clause instead of throwing.
        Ids = ImmutableArray<string>.Empty;
    }

    /// <summary>
    /// Initializes a new <see cref="ReferenceSearchRequestFilter"/> copying the same property values from <paramref name="original"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected ReferenceSearchRequestFilter(ReferenceSearchRequestFilter original) : base(original)
    {
        // Copies the array value; ImmutableArray is a struct over an immutable buffer, so sharing
        // it between the copy and the original cannot leak changes.
        Ids = original.Ids;
    }

    /// <summary>
    /// Gets the field name representing the fields decorated value, such as "Id" or "ParentId".
    /// </summary>
    /// <returns>
    /// Returns the field name.
    /// </returns>
    protected abstract string GetFilterField();
    
    /// <summary>
    /// Gets the filter as a search string that is URI-Encoded, expecting to come after "q" URI argument started.
    /// </summary>
    public override string GetSearchString()
    {
        var ids = Ids.ToList();
        var field = GetFilterField();
        // Each Id is quoted before joining, so the clause reads as Id IN ( 'a', 'b' ) with one
        // quoted item per Id.
        var idsEncoded = ids.Select(x => new { Original = x, Encoded = SearchRequestFilters.QuoteString(x) }).Select(x => x.Encoded).JoinComma();
        // An empty list would produce "IN ( )", which is not a valid clause; falling back to the
        // always-false filter makes an empty Ids set match no records.
        if (!idsEncoded.IsBlank())
            return $"{field} IN ( {idsEncoded} )";
        return SearchRequestFilters.Always_False.GetSearchString();
    }

	/// <summary>
	/// Written out by hand in place of the compiler-made record members, so the printed type name
	/// stays this base name even for derived records.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("ReferenceSearchRequestFilter");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		// Base members go first; the separator is only added when the base printed something, so
		// no leading "; " appears.
		var oa = base.PrintMembers(builder);
		if (oa)
			builder.Append("; ");
        builder.Append("Ids");
        builder.Append(" = ");
        // ImmutableArray.ToString prints the type, not the items, so the Id values are not shown
        // here.
        builder.Append(Ids.ToString());
		return true;
	}

	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		// Each level folds its own fields into the base hash with the same multiplier, so the
		// field order here must match the order compared in Equals.
		return base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableArray<string>>.Default.GetHashCode(Ids);
    }

    [ExcludeFromCodeCoverage]
	public virtual bool Equals(ReferenceSearchRequestFilter? other)
	{
		// base.Equals also compares EqualityContract, so two filters of different concrete types
		// never compare equal even with the same Ids.
		return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<ImmutableArray<string>>.Default.Equals(Ids, other.Ids);
    }
}
