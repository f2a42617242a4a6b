/*
 * Init-only record linking a matter to a contact under a named relation, with all references kept
 * as strings.
 */
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.CosmoLex;

[Serializable]
[DebuggerDisplay($"{{{nameof(GetDebuggerDisplay)}(),nq}}")]
public record MatterParticipantJson
: JsonBase<string>
{
	public string MatterId { get; init; } = null!;

	public string ContactId { get; init; } = null!;

	public string ContactName { get; init; } = null!;

	public string RelationId { get; init; } = null!;

	public string RelationName { get; init; } = null!;

	/// <summary>
	/// For debugging purposes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(RelationName).Data.Add(ContactName);
}
