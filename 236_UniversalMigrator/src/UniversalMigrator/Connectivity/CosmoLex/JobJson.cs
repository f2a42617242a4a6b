/*
 * Holds one background job's status as an immutable record: its type and detail, a state value, a
 * progress count, timestamps with text copies of them, and result fields; the debugger display
 * shows detail, type and state.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.Unspecified, WriteIndented = true, IndentSize = 2)]
public record JobJson : JsonBase<string>
{
	public string JobDetail { get; init; }

	public string JobType { get; init; }

	public JobJsonState StateId { get; init; }

	public long PercentComplete { get; init; }

	public string PercentCompleteDescription { get; init; }

	public DateTime EnteredOn { get; init; }

	/// <summary>
	/// Nullable, unlike EnteredOn, so the record can carry no success time; FailedOn works the same
	/// way.
	/// </summary>
	public DateTime? SucceededOn { get; init; }

	public DateTime? FailedOn { get; init; }

	public string User { get; init; }

	public string UserLabel { get; init; }

	public string StateDescription { get; init; }

	public string StateLabel { get; init; }

	public string JobTypeLabel { get; init; }

	public string DetailedDescription { get; init; }

	public long? ResultType { get; init; }

	public string ResultMessage { get; init; }

	public string ResultLink { get; init; }

	public string Token { get; init; }

	public string EnteredOnFormatted { get; init; }

	public string SucceededOnFormatted { get; init; }

	public string FailedOnFormatted { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The Status region is cast to DisplayBuilderRegion before Add is called on it, so the
		// chain puts JobDetail in data, JobType in the postfix and StateId last.
		return ((DisplayBuilderRegion)base.GetDebuggerDisplayBuilder(Builder).Data.Add(JobDetail).Postfix.Add(JobType).Status).Add(StateId);
	}
}
