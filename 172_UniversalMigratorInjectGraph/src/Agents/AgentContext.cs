/*
 * Carries the ApiClient that agents share, and prints itself in record style as "AgentContext {
 * ... }", listing ApiClient after any members the base record prints.
 */
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Inject.Graph.Agents;

internal record AgentContext
    : DisplayRecord
{
	public required ApiClient ApiClient { get; init; }

	public override string ToString()
	{
		var s = new System.Text.StringBuilder();

		s.Append("AgentContext");
		s.Append(" { ");

		if (PrintMembers(s))
			s.Append(' ');

		s.Append('}');

		return s.ToString();
	}

	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		// The comma goes in only when the base printed something, so ApiClient never gets a stray
		// leading separator.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(ApiClient));
		builder.Append(" = ");
		builder.Append((object?)ApiClient);

		return true;
	}
}
