/*
 * A generic record over its key type that adds no state and hands printing, equality and hashing
 * to the keyed base record. ToString wraps the base members in curly-brace text.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.FirmCentral;

public record JsonBase<TKey> : JsonRecord<TKey>
{
	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(FC.getLeftCurly());
		builder.Append(FC.getString_Empty());
		if (this.PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	/// <summary>
	/// Equality is decided entirely by the base record, after a reference shortcut.
	/// </summary>
	public virtual bool Equals(JsonBase<TKey>? other)
	{
		if ((object)this != other)
		{
			return base.Equals(other);
		}

		return true;
	}

	protected JsonBase(JsonBase<TKey> original) : base(original)
	{
	}

	public JsonBase()
	{
	}
}
