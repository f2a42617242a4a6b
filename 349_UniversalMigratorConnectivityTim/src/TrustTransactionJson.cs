/*
 * A trust account movement read from the connectivity's JSON, keyed by a long id through JsonBase;
 * its debugger display adds Amount after whatever the base shows.
 */
namespace UniversalMigrator.Connectivity.TimeSolv;

/// <summary>
/// One movement on a project's trust account.
/// </summary>
public record TrustTransactionJson : JsonBase<long>
{
	public decimal Amount { get; init; }

	public DateTime Date { get; init; }

	public string? Notes { get; init; }

	public long ProjectId { get; init; }

	public string? Reference { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Amount);
}
