/*
 * Holds one rate record as immutable data. Each property has an init-only accessor that writes a
 * readonly backing field. The four bool flags go through BoolJsonConverter_TF when
 * System.Text.Json reads or writes them. ToString, PrintMembers, Equals, GetHashCode and the copy
 * constructor are written out explicitly, and each walks the same members in the same order after
 * the base record. Any new member has to be added to all of them together, or copies, comparisons
 * and hashes will disagree.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

public partial record RateJson
	: JsonBase<long, RateForeignKeysJson>
	, IEquatable<RateJson>
{
	public string Name
		{ get => name; init => name = value; }
	private readonly string name;

	public decimal Rate
		{ get => rate; init => rate = value; }
	private readonly decimal rate;

	[JsonConverter(typeof(BoolJsonConverter_TF))]
	public bool IncludesTax
		{ get => includesTax; init => includesTax = value; }
	private readonly bool includesTax;

	public decimal CostRate
		{ get => costRate; init => costRate = value; }
	private readonly decimal costRate;

	[JsonConverter(typeof(BoolJsonConverter_TF))]
	public bool IsActive
		{ get => isActive; init => isActive = value; }
	private readonly bool isActive;

	[JsonConverter(typeof(BoolJsonConverter_TF))]
	public bool IsFixedFee
		{ get => isFixedFee; init => isFixedFee = value; }
	private readonly bool isFixedFee;

	[JsonConverter(typeof(BoolJsonConverter_TF))]
	public bool IsCustomRate
		{ get => isCustomRate; init => isCustomRate = value; }
	private readonly bool isCustomRate;

	/// <summary>
	/// Extends the base display with Name, Rate, CustomName and Amount as data and with IsActive,
	/// IsFixedFee and IsCustomRate as postfix flags. IncludesTax and CostRate are not shown.
	/// NotNullIfNotNull tells nullability analysis that a non-null Builder gives a non-null result.
	/// </summary>
	[return: NotNullIfNotNull(nameof(Builder))]
	public override DisplayBuilder? GetDebuggerDisplayBuilder(DisplayBuilder? Builder = null)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Name)
			.Data.Add(this.Rate)
			.Data.Add(this.CustomName)
			.Data.Add(this.Amount)
			.Postfix.AddFlag(this.IsActive, nameof(this.IsActive))
			.Postfix.AddFlag(this.IsFixedFee, nameof(this.IsFixedFee))
			.Postfix.AddFlag(this.IsCustomRate, nameof(this.IsCustomRate))
			;
	}

	/// <summary>
	/// Wraps the member list as "RateJson { &lt;base members&gt;, Name = ..., Rate = ... }". The
	/// space before the closing brace is added only when PrintMembers reports output, which it
	/// always does here.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();

		builder.Append("RateJson");
		builder.Append(" { ");
		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	/// <summary>
	/// The base record writes its members first, and ", " is inserted only if it wrote any. A null
	/// Name appends nothing after "Name = ". Returns true in every case.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Name = ");
		builder.Append(this.Name);
		builder.Append(", Rate = ");
		builder.Append(this.Rate.ToString());
		builder.Append(", IncludesTax = ");
		builder.Append(this.IncludesTax.ToString());
		builder.Append(", CostRate = ");
		builder.Append(this.CostRate.ToString());
		builder.Append(", IsActive = ");
		builder.Append(this.IsActive.ToString());
		builder.Append(", IsFixedFee = ");
		builder.Append(this.IsFixedFee.ToString());
		builder.Append(", IsCustomRate = ");
		builder.Append(this.IsCustomRate.ToString());
		builder.Append(", Amount = ");
		builder.Append(this.Amount.ToString());
		builder.Append(", DisplayTimeInMinutes = ");
		builder.Append(this.DisplayTimeInMinutes.ToString());
		builder.Append(", StartDate = ");
		builder.Append(this.StartDate.ToString());
		builder.Append(", CustomName = ");
		builder.Append(this.CustomName.ToString());
		builder.Append(", DecimalPlacesDisplayed = ");
		builder.Append(this.DecimalPlacesDisplayed.ToString());

		return true;
	}

	/// <summary>
	/// Starts from the base hash and, for each of the twelve members Equals compares, multiplies
	/// the running value by -1521134295 and adds that member's default-comparer hash. The order of
	/// members therefore matters. Under unchecked arithmetic the products wrap.
	/// </summary>
	public override int GetHashCode()
	{
		return (
			((((((((((((((((((((((
			base.GetHashCode()
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.name))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.rate))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.includesTax))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.costRate))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.isActive))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.isFixedFee))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this.isCustomRate))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<decimal>.Default.GetHashCode(this.Amount))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<bool?>.Default.GetHashCode(this.DisplayTimeInMinutes))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<DateTime?>.Default.GetHashCode(this.StartDate))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<Optional<string?>>.Default.GetHashCode(this.CustomName))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<short>.Default.GetHashCode(this.DecimalPlacesDisplayed);
	}

	/// <summary>
	/// The same instance matches at once. Otherwise base.Equals must succeed before any of other's
	/// fields are read, which keeps a null other from being dereferenced. Decimal comparison is by
	/// value, so a Rate of 1.0 equals 1.00.
	/// </summary>
	public virtual bool Equals(RateJson? other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other)
			&& global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.name, other.name)
			&& global::System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.rate, other.rate)
			&& global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.includesTax, other.includesTax)
			&& global::System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.costRate, other.costRate)
			&& global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.isActive, other.isActive)
			&& global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.isFixedFee, other.isFixedFee)
			&& global::System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this.isCustomRate, other.isCustomRate)
			&& global::System.Collections.Generic.EqualityComparer<decimal>.Default.Equals(this.Amount, other.Amount)
			&& global::System.Collections.Generic.EqualityComparer<bool?>.Default.Equals(this.DisplayTimeInMinutes, other.DisplayTimeInMinutes)
			&& global::System.Collections.Generic.EqualityComparer<DateTime?>.Default.Equals(this.StartDate, other.StartDate)
			&& global::System.Collections.Generic.EqualityComparer<Optional<string?>>.Default.Equals(this.CustomName, other.CustomName)
			&& global::System.Collections.Generic.EqualityComparer<short>.Default.Equals(this.DecimalPlacesDisplayed, other.DecimalPlacesDisplayed));
	}

	/// <summary>
	/// Copies every field straight from original after the base copy. A with-expression therefore
	/// starts from an exact duplicate before applying its init assignments.
	/// </summary>
	protected RateJson(RateJson original)
		: base(original)
	{
		this.name = original.name;
		this.rate = original.rate;
		this.includesTax = original.includesTax;
		this.costRate = original.costRate;
		this.isActive = original.isActive;
		this.isFixedFee = original.isFixedFee;
		this.isCustomRate = original.isCustomRate;
		this.Amount = original.Amount;
		this.DisplayTimeInMinutes = original.DisplayTimeInMinutes;
		this.StartDate = original.StartDate;
		this.CustomName = original.CustomName;
		this.DecimalPlacesDisplayed = original.DecimalPlacesDisplayed;
	}

	/// <summary>
	/// Leaves every field at its default until init accessors set it.
	/// </summary>
	public RateJson()
	{
	}
}
