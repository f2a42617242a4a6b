/*
 * Holds a transfer of an amount between two bank accounts by id reference, optionally tied to a
 * client or matter; its debugger text adds description and amount to the base display.
 */
namespace CYNOVIA.Clio.Entities.Json;
public record BankTransferJson : JsonBase<long, BankTransferJson>
{
	public decimal Amount { get; init; }
	public required DateTimeOffset Date { get; init; }
	public string? Description { get; init; }
	public IdReferenceJson<long, ContactJson>? Client { get; init; }
	public IdReferenceJson<long, MatterJson>? Matter { get; init; }
	public IdReferenceJson<long, BankAccountJson> Original_Account { get; init; }
	public required IdReferenceJson<long, BankAccountJson> Destination_Account
	{ get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Description).Postfix.Add(Amount);
}
