/*
 * Holds one deadline-chain date read from JSON and keyed by a long id, with optional due and done
 * dates; its debugger display adds the Name after the base display.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public record DeadlineChainInstanceJsonDate : JsonRecord<long>
{
	public long Behavior { get; init; }
	public long ChainDateTypeId { get; init; }
	public DateTimeOffset? DueDate { get; init; }
	public DateTimeOffset? DoneDate { get; init; }
	public string Name { get; init; }
	public string Notes { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);
}
