/*
 * Holds one billing-rate slot of a matter, built by Matter.ParseRates from suffixed columns; its
 * debugger display shows the type, the rate table and the date range.
 */
namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal record MatterRateConfig : DisplayRecord
{
	public required String Type { get; init; }
	public required DateTime StartDate { get; init; }
	public required DateTime EndDate { get; init; }
	public required Int64 RateTable { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
	.Type.Add(Type)
	.Data.Add($"brtable{RateTable}")
	.Postfix.Add($"{StartDate}-{EndDate}");
}
