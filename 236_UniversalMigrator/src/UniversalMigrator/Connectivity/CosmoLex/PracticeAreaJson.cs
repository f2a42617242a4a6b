/*
 * Init-only record for a practice area whose debugger label puts the code first, then the label,
 * then the description.
 */
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.CosmoLex;

[Serializable]
[DebuggerDisplay($"{{{nameof(GetDebuggerDisplay)}(),nq}}")]
public record PracticeAreaJson
: JsonBase<long>
{
	/// <summary>
	/// The null! initializer only quiets the compiler, so the value is null until set.
	/// </summary>
	public string Label { get; init; } = null!;

	public string Code { get; init; } = null!;

	public string Description { get; init; } = null!;

	/// <summary>
	/// For debugging purposes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Prefix.Add(Code).Data.Add(Label).Postfix.Add(Description);
}
