/*
 * Adds a Name field to JsonBase and makes it part of equality, hashing, text output, copying and
 * the debugger display.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;
/// <summary>Define record type for use by Universal Migrator.</summary>
public record NamedJsonBase : JsonBase
{
	private string? name;

	protected override Type EqualityContract => typeof(NamedJsonBase);

	public string? Name
	{
		get
		{
			return name;
		}
		init
		{
			name = value;
		}
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The base display data comes first and Name is then added to its Data, so the name
		// follows whatever JsonBase contributes.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("NamedJsonBase");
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
		// A comma is added only when the base wrote members, and Name prints blank when null.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("Name = ");
		builder.Append(Name);
		return true;
	}

	public override int GetHashCode()
	{
		// The base hash times -1521134295 plus the Name hash.
		return base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(name);
	}

	public virtual bool Equals(NamedJsonBase? other)
	{
		if ((object?)this == other)
		{
			return true;
		}
		if (base.Equals(other))
		{
			return EqualityComparer<string>.Default.Equals(name, other.name);
		}
		return false;
	}

	/// <summary>
	/// Copy for with-expressions, where the inherited fields come through base(original).
	/// </summary>
	protected NamedJsonBase(NamedJsonBase original)
		: base(original)
	{
		name = original.name;
	}

	public NamedJsonBase()
	{
	}
}
