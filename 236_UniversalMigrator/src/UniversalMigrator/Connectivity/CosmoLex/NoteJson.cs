/*
 * Init-only record for a note tied to a matter by the string MatterId, keeping who inserted and
 * last changed it and when; the debugger label shows only the subject.
 */
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.CosmoLex;

[Serializable]
[DebuggerDisplay($"{{{nameof(GetDebuggerDisplay)}(),nq}}")]
public record NoteJson
: JsonBase<long>
{
	public string Subject { get; init; } = null!;

	public string Description { get; init; } = null!;

	/// <summary>
	/// Non-nullable, so a date that is never set reads as DateTime.MinValue.
	/// </summary>
	public DateTime NoteDate { get; init; }

	public DateTime LastModifiedAt { get; init; }

	public DateTime InsertedAt { get; init; }

	public string InsertByUserName { get; init; } = null!;

	public string LastModifiedBy { get; init; } = null!;

	public string MatterId { get; init; } = null!;

	/// <summary>
	/// For debugging purposes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject);
}
