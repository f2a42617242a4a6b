/*
 * Init-only record holding one matter's fields, with client, owner and page references kept as
 * strings or nested records; its debugger label adds the matter name as data and the file number
 * as a postfix.
 */
using System.Collections.Immutable;
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.CosmoLex;

[Serializable]
[DebuggerDisplay($"{{{nameof(GetDebuggerDisplay)}(),nq}}")]
public record MatterJson
: JsonBase<string>
{
	public long? AreaOfLawId { get; init; }

	/// <summary>
	/// Nullable, so a missing value stays null rather than reading as false.
	/// </summary>
	public bool? Active { get; init; }

	public long Identifier { get; init; }

	public string ClientId { get; init; } = null!;

	public DateTime DateOpened { get; init; }

	public string MatterFileNumber { get; init; } = null!;

	public string MatterName { get; init; } = null!;

	public string? MatterOwnerId { get; init; }

	/// <summary>
	/// The nullable wrapper lets an absent list be told apart from an empty array.
	/// </summary>
	public ImmutableArray<CustomFieldPageJson>? CustomFieldPages { get; init; }

	/// <summary>
	/// For debugging purposes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(MatterName).Postfix.Add(MatterFileNumber);
}
