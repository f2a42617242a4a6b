/*
 * Holds one rate tied to user, task and rate group ids, with its effective point kept as a long;
 * the debugger display shows only the rate.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public record RateClassRateJson : JsonBase
{
	public required string UserId { get; init; }

	public required string TaskId { get; init; }

	public required long Effective { get; init; }

	public required decimal Rate { get; init; }

	public required string RateGroupId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
		.Add(Rate);
}
