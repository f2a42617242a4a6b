/*
 * Abstract base for legacy objects that carry extra named string values in an immutable
 * dictionary. Record printing appends these values after the inherited id members.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Abacus.Legacy;

internal abstract record ExtendableAbacusObject : AbacusObject
{
	public required ImmutableDictionary<string, string> CustomValues { get; init; }

	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		if (base.PrintMembers(builder)) builder.Append(", ");
		builder.Append("CustomValues = ");
		builder.Append(CustomValues);
		return true;
	}
}
