/*
 * Represents a postal address with ten string parts as an immutable record on JsonRecord. Street
 * and CityOrTown are non-nullable, and the other eight parts may be null. GetHashCode folds the
 * base hash and then each part in declaration order, each step computing hash * -1521134295 +
 * partHash in unchecked arithmetic. For example, with a base hash of 1 and a null InCareOf, the
 * first step gives 1 * -1521134295 + 0 = -1521134295. The next step multiplies again and wraps on
 * overflow rather than throwing. Because the fold depends on order, swapping the values of two
 * parts changes the hash. Equals compares the same ten parts ordinally, so "Main St" and "main st"
 * differ.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ContactJsonMetaDataPostalAddress : JsonRecord
{
	/// <summary>
	/// Every property is init-only, so an address changes only by building a new record, for
	/// example with a with expression.
	/// </summary>
	public string? InCareOf
	{
		get;
		init => field = value;
	}

	public string Street
	{
		get;
		init => field = value;
	}

	public string? ApartmentNo
	{
		get;
		init => field = value;
	}

	public string CityOrTown
	{
		get;
		init => field = value;
	}

	public string? State
	{
		get;
		init => field = value;
	}

	public string? Province
	{
		get;
		init => field = value;
	}

	public string? PostalCode
	{
		get;
		init => field = value;
	}

	public string? ZipCode
	{
		get;
		init => field = value;
	}

	public string? Country
	{
		get;
		init => field = value;
	}

	public string? County
	{
		get;
		init => field = value;
	}

	/// <inheritdoc />
	[ExcludeFromCodeCoverage]
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(this.CompilerType());
		builder.Append(" {");
		// PrintMembers always returns true, so the output always ends in " }".
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <inheritdoc />
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The comma is written only if the base printed something, so InCareOf leads the list when
		// the base is empty.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append(nameof(InCareOf));
		builder.Append(" = ");
		// Nullable parts print as empty values when unset; for instance, an address with no
		// InCareOf starts "InCareOf = , Street = ...".
		builder.Append(InCareOf);
		builder.Append(", ");
		builder.Append(nameof(Street));
		builder.Append(" = ");
		builder.Append(Street);
		builder.Append(", ");
		builder.Append(nameof(ApartmentNo));
		builder.Append(" = ");
		builder.Append(ApartmentNo);
		builder.Append(", ");
		builder.Append(nameof(CityOrTown));
		builder.Append(" = ");
		builder.Append(CityOrTown);
		builder.Append(", ");
		builder.Append(nameof(State));
		builder.Append(" = ");
		builder.Append(State);
		builder.Append(", ");
		builder.Append(nameof(Province));
		builder.Append(" = ");
		builder.Append(Province);
		builder.Append(", ");
		builder.Append(nameof(PostalCode));
		builder.Append(" = ");
		builder.Append(PostalCode);
		builder.Append(", ");
		builder.Append(nameof(ZipCode));
		builder.Append(" = ");
		builder.Append(ZipCode);
		builder.Append(", ");
		builder.Append(nameof(Country));
		builder.Append(" = ");
		builder.Append(Country);
		builder.Append(", ");
		builder.Append(nameof(County));
		builder.Append(" = ");
		builder.Append(County);
		// No trailing separator follows County, so ToString's padding space sits directly before
		// the closing brace.
		return true;
	}

	/// <inheritdoc />
	public override int GetHashCode() => unchecked((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(InCareOf)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Street)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(ApartmentNo)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CityOrTown)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(State)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Province)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(PostalCode)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(ZipCode)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Country)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(County));

	/// <inheritdoc />
	public virtual bool Equals(ContactJsonMetaDataPostalAddress? other) => ((object)this == other) || (base.Equals(other) && EqualityComparer<string?>.Default.Equals(InCareOf, other!.InCareOf) && EqualityComparer<string>.Default.Equals(Street, other.Street) && EqualityComparer<string?>.Default.Equals(ApartmentNo, other.ApartmentNo) && EqualityComparer<string>.Default.Equals(CityOrTown, other.CityOrTown) && EqualityComparer<string?>.Default.Equals(State, other.State) && EqualityComparer<string?>.Default.Equals(Province, other.Province) && EqualityComparer<string?>.Default.Equals(PostalCode, other.PostalCode) && EqualityComparer<string?>.Default.Equals(ZipCode, other.ZipCode) && EqualityComparer<string?>.Default.Equals(Country, other.Country) && EqualityComparer<string?>.Default.Equals(County, other.County));
}
