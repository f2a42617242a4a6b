/*
 * Init-only record for a role with a name and a description, whose debugger label shows only the
 * name.
 */
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.CosmoLex;

[Serializable]
[DebuggerDisplay($"{{{nameof(GetDebuggerDisplay)}(),nq}}")]
public record RoleJson
: JsonBase<long>
{
	/// <summary>
	/// Stays null if never assigned.
	/// </summary>
	public string Name { get; init; } = null!;

	public string Description { get; init; } = null!;

	/// <summary>
	/// For debugging purposes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name);
}
