using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Represents a filter to be used to request specific instances of an object by their Id.
/// </summary>
public record IdSearchRequestFilter : ReferenceSearchRequestFilter
{
    /// <summary>
    /// Runtime type of <see cref="IdSearchRequestFilter"/>, regardless of concrete type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected override Type EqualityContract => typeof(IdSearchRequestFilter);

    /// <summary>
    /// Initializes default <see cref="IdSearchRequestFilter"/>.
    /// </summary>
    public IdSearchRequestFilter()
    {
    }

    /// <summary>
    /// Initializes a new <see cref="IdSearchRequestFilter"/> copying the same property values from <paramref name="original"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    protected IdSearchRequestFilter(IdSearchRequestFilter original) : base(original)
    {
    }

    /// <summary>
    /// Supplies the column used in the IN clause, e.g. Id IN ( 'x' ).
    /// </summary>
    protected override string GetFilterField() => SearchRequestFields.Id;

	/// <summary>
	/// Adds no members of its own; printing, hashing and equality all defer to the base, with only
	/// the type name and EqualityContract differing.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var sb = new System.Text.StringBuilder();
		sb.Append("IdSearchRequestFilter");
		sb.Append(" { ");
		if (PrintMembers(sb))
			sb.Append(' ');
		sb.Append('}');
		return sb.ToString();
	}

	[ExcludeFromCodeCoverage]
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	[ExcludeFromCodeCoverage]
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	[ExcludeFromCodeCoverage]
	public virtual bool Equals(IdSearchRequestFilter? other)
	{
		// Equality rests on the Ids and on EqualityContract, which is this type.
		return ReferenceEquals(this, other) || base.Equals(other);
	}
}
