/*
 * Init-only record for one extra assignee of a task entry, deriving from the non-generic JsonBase;
 * its debugger label adds the user id as the Id and the user name as data.
 */
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.CosmoLex;

[Serializable]
[DebuggerDisplay($"{{{nameof(GetDebuggerDisplay)}(),nq}}")]
public record TaskEntryAdditionalAssigneeJson
: JsonBase
{
	public long AssignedToUserId { get; init; }

	public string AssignedToUserName { get; init; } = default!;

	/// <summary>
	/// For debugging purposes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(this.AssignedToUserId)
		.Data.Add(AssignedToUserName);
}
