/*
 * The non-generic base record that the response types here derive from. It adds no data fields,
 * and it defers printing, hashing and equality to the base record. ToString frames the base
 * members between an opening text and a closing brace.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.FirmCentral;

public record JsonBase : JsonRecord
{
	/// <summary>The start of the records' <see cref="System.Diagnostics.DebuggerDisplayAttribute"/> texts: this object's display.</summary>
	protected const string DebuggerDisplayFormat = DebuggerDisplayString;

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(FC.getLeftCurly());
		builder.Append(FC.getString_Empty());
		// A space is added before the brace only when the base reports that it printed members.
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

	public virtual bool Equals(JsonBase? other)
	{
		if ((object)this != other)
		{
			return base.Equals(other);
		}

		return true;
	}

	/// <summary>
	/// The copy constructor lets derived records' `with` copies pass through to the base.
	/// </summary>
	protected JsonBase(JsonBase original) : base(original)
	{
	}

	public JsonBase()
	{
	}
}
