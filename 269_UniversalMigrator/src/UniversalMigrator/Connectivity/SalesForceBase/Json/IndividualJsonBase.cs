/*
 * Adds a single Website field to JsonBase as an init-only record, extending the inherited
 * equality, hashing, text and copy behaviour with that one value.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;
/// <summary>Define record type for use by Universal Migrator.</summary>
public record IndividualJsonBase : JsonBase
{
	private string? website;

	protected override Type EqualityContract => typeof(IndividualJsonBase);

	public string? Website
	{
		get
		{
			return website;
		}
		init
		{
			website = value;
		}
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("IndividualJsonBase");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>Fill String Builder with data elements.</summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// A comma is added only if the base wrote members, and the output ends with "Website = "
		// plus the value, blank when null.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("Website = ");
		builder.Append(Website);
		return true;
	}

	public override int GetHashCode()
	{
		// Takes one combining step: the base hash times -1521134295 plus the Website hash.
		return base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(website);
	}

	public virtual bool Equals(IndividualJsonBase? other)
	{
		if ((object?)this == other)
		{
			return true;
		}
		if (base.Equals(other))
		{
			return EqualityComparer<string>.Default.Equals(website, other.website);
		}
		return false;
	}

	/// <summary>
	/// Copy used by with-expressions, where base(original) copies the inherited fields first.
	/// </summary>
	protected IndividualJsonBase(IndividualJsonBase original)
		: base(original)
	{
		website = original.website;
	}

	public IndividualJsonBase()
	{
	}
}
