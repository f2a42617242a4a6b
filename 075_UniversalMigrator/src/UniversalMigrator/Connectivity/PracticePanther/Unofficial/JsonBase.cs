using System.Diagnostics;
using System.Text;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

/// <summary>
/// Represents common properties for all JSON objects discussed by the PracticePanther API
/// </summary>
[DebuggerDisplay("{GetDebuggerDisplay(),nq}", Name = nameof(JsonBase))]
public record JsonBase : DisplayRecord, IHasId<string>
{
	/// <summary>
	/// Gets a unique identifier for the JSON object
	/// </summary>
	public string Guid { get; init; } = string.Empty;

	/// <summary>
	/// The explicit interface member exposes Guid as the generic identifier without adding a second
	/// public Id property, so equality and serialization still see only Guid.
	/// </summary>
	string IHasId<string>.Id => Guid;

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Appends Guid to the Id section of the shared debugger display, so the debugger shows the
		// identifier alongside whatever the base type contributes.
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Guid);
	}

	/// <inheritdoc />
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(JsonBase));
		builder.Append(" { ");

		// PrintMembers returns true when it wrote at least one member, and only then is the space
		// before the closing brace added, matching the compiler-generated record format "Name { A
		// = 1 }".
		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	/// <inheritdoc />
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator goes in only when the base type printed something, so the output never
		// starts with a stray comma when the base has no members.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Guid = ");
		builder.Append(this.Guid);
		return true;
	}
}
