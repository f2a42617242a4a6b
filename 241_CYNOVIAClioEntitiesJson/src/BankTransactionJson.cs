/*
 * Holds one bank transaction as an immutable record keyed by a long id, linking to its bank
 * account and optionally to a client, matter, bill and allocation by id reference. Its debugger
 * text extends the base display with type, amount and description.
 */
namespace CYNOVIA.Clio.Entities.Json;
public record BankTransactionJson : JsonBase<long, BankTransactionJson>
{
	public required BankTransactionType Type { get; init; }
	public string? Source { get; init; }
	public string? Confirmation { get; init; }
	public required DateTimeOffset Date { get; init; }
	public decimal Amount { get; init; }
	public required string Currency { get; init; }
	public string? Description { get; init; }
	public decimal? Exchange_Rate { get; init; }
	public string? Transaction_Type { get; init; }
	public bool Clio_Payments_Transaction { get; init; }
	public decimal Funds_In { get; init; }
	public decimal Funds_Out { get; init; }
	public IdReferenceJson<long, ContactJson>? Client { get; init; }
	public IdReferenceJson<long, MatterJson>? Matter { get; init; }
	public required IdReferenceJson<long, BankAccountJson> Bank_Account { get; init; }
	public IdReferenceJson<long, BillJson>? Bill { get; init; }
	public IdReferenceJson<long, AllocationJson>? Allocation { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Type).Prefix.Add(Amount).Data.Add(Description)
		.If(Funds_In > decimal.Zero, Then =>
			Then.Postfix.Add($"+{Funds_In}"))
		.If(Funds_Out > decimal.Zero, Then =>
			Then.Postfix.Add($"-{Funds_Out}"));
}
