/*
 * Holds a payment with its account, matter and bank references, check and payment numbers, date,
 * amounts and notes.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public record PaymentJson : JsonBase
{
	public AccountReferenceJson Account_Ref { get; init; }
	public MatterReferenceJson Matter_Ref { get; init; }
	public BankAccountJson Bank_Account { get; init; }
	public string Payee { get; init; }
	public long Check_Number { get; init; }
	public long Number { get; init; }
	public DateTimeOffset Date { get; init; }
	public decimal Total_Amount { get; init; }
	public decimal Unapplied_Amount { get; init; }
	public decimal RefundedAmount { get; init; }
	public string Notes { get; init; }

	/// <summary>
	/// Notes go into the data part of the base display; the unapplied and total amounts follow as
	/// postfix expressions, in that order.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Notes).Postfix.AddExpression(Unapplied_Amount).Postfix.AddExpression(Total_Amount);
}
