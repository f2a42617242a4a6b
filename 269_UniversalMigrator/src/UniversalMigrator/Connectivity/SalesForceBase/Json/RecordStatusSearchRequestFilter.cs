using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Represents a filter to be used to request objects by their record status, active or deleted.
/// </summary>
public record RecordStatusSearchRequestFilter : SearchRequestFilter
{
    /// <summary>
    /// Runtime type of <see cref="RecordStatusSearchRequestFilter"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(RecordStatusSearchRequestFilter);

    /// <summary>
    /// Gets the value indicating if <see cref="IStatusObject.IsDeleted"/> should be the value of <c>false</c>.
    /// </summary>
    public bool Include_Active { get; init; }

    /// <summary>
    /// Gets the value indicating if <see cref="IStatusObject.IsDeleted"/> should be the value of <c>true</c>.
    /// </summary>
    public bool Include_Deleted { get; init; }

    /// <summary>
    /// Gets the search terms as part of a filter as a semi-colon delimited string that is URI-Encoded optionally encoded with '$filter=' and without a '?' prefix.
    /// </summary>
    public override string GetSearchString() => new List<string> { Include_Active ? $"{SearchRequestFields.IsDeleted} = false" : string.Empty, Include_Deleted ? $"{SearchRequestFields.IsDeleted} = true" : string.Empty }.WhereIsNotBlank().Join("$filter=", 1);

	/// <summary>
	/// Printed type name is fixed here, not taken from the runtime type.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("RecordStatusSearchRequestFilter");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		// Both flags are always printed, even when false.
		var oa = base.PrintMembers(builder);
		if (oa)
			builder.Append("; ");
        builder.Append("Include_Active");
        builder.Append(" = ");
        builder.Append(Include_Active.ToString());
        builder.Append("; ");
        builder.Append("Include_Deleted");
        builder.Append(" = ");
        builder.Append(Include_Deleted.ToString());
		return true;
	}

	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		// Both flags take part in the hash in declared order; adding a field means extending this
		// chain and Equals together.
		return (base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Include_Active)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Include_Deleted);
    }

    [ExcludeFromCodeCoverage]
	public virtual bool Equals(RecordStatusSearchRequestFilter? other)
	{
		// With both flags false the search string is empty, yet two such filters still compare
		// equal.
		return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<bool>.Default.Equals(Include_Active, other.Include_Active) && EqualityComparer<bool>.Default.Equals(Include_Deleted, other.Include_Deleted);
    }
}
