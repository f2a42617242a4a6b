/*
 * Represents a damage entry tied to a matter: an amount, a damage type, a description and a matter
 * reference. Text output, hashing and equality handle these four in one fixed order after the base
 * members. The copy constructor copies the same four, so every one of these places has to change
 * together.
 */
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

public record DamageJson :
	JsonBase<long, DamageJson>
{
	public decimal Amount
	{
		get;
		init;
	}

	public DamageJsonType Damage_Type
	{
		get;
		init;
	}

	public string? Description
	{
		get;
		init;
	}

	public IdReferenceJson<long, MatterJson>? Matter
	{
		get;
		init;
	}

	/// <summary>
	/// Places the damage type in the type slot, the description as data and the amount as a
	/// trailing postfix, all after the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base
				.GetDebuggerDisplayBuilder(
					Builder)
				.Type.Add(
					Damage_Type
				)
				.Data.Add(
					Description
				)
				.Postfix.Add(
					Amount);
	}

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("DamageJson");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Append(decimal) formats with the current culture, so an amount of 12.5 can print as "12,5"
	/// in a culture that uses a decimal comma.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("Amount = ");
		builder.Append(Amount);
		builder.Append(", Damage_Type = ");
		builder.Append(Damage_Type);
		builder.Append(", Description = ");
		builder.Append((object?) Description);
		builder.Append(", Matter = ");
		builder.Append((object?) Matter);
		return true;
	}

	/// <summary>
	/// Decimal hashing follows the numeric value and not the scale, so 1.0m and 1.00m give the same
	/// hash. This matches how Equals below compares amounts.
	/// </summary>
	public override int GetHashCode()
	{
		int hash = base.GetHashCode();
		hash = hash * -1521134295
		       + EqualityComparer<decimal>
			       .Default.GetHashCode(
				       Amount);
		hash = hash * -1521134295
		       + EqualityComparer<DamageJsonType>
			       .Default.GetHashCode(
				       Damage_Type);
		hash = hash * -1521134295
		       + EqualityComparer<string?>
			       .Default.GetHashCode(
				       Description);
		hash = hash * -1521134295
		       + EqualityComparer<IdReferenceJson<long, MatterJson>?>
			       .Default.GetHashCode(
				       Matter);
		return hash;
	}

	/// <summary>
	/// Amounts compare by value, so 1.0m and 1.00m count as equal. Descriptions compare as ordinal,
	/// case-sensitive strings.
	/// </summary>
	public virtual bool Equals(DamageJson? other)
	{
		return
			ReferenceEquals(
				this,
				other)
			|| base.Equals(
				other)
			&& EqualityComparer<decimal>.Default.Equals(
				Amount,
				other.Amount)
			&& EqualityComparer<DamageJsonType>.Default.Equals(
				Damage_Type,
				other.Damage_Type)
			&& EqualityComparer<string?>.Default.Equals(
				Description,
				other.Description)
			&& EqualityComparer<IdReferenceJson<long, MatterJson>?>
				.Default.Equals(
					Matter,
					other.Matter);
	}

	/// <summary>
	/// Copies all four members for with expressions. The copy keeps pointing at the same Matter
	/// reference object.
	/// </summary>
	protected DamageJson(
		DamageJson original)
		: base(
			original)
	{
		Amount = original.Amount;
		Damage_Type = original.Damage_Type;
		Description = original.Description;
		Matter = original.Matter;
	}

	public DamageJson()
	{
	}
}
