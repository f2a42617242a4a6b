/*
 * Names transaction types with fixed numbers from 0 to 33: invoices, payments, write-offs,
 * reversals, refunds, and retainer and trust movements, many of them split by costs, fees,
 * interest or tax.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum TransactionType
{
	Unknown = 0,
	/// <summary>
	/// Unknown_Blank is a separate member from Unknown, so code that tests for zero does not catch
	/// it.
	/// </summary>
	Unknown_Blank = 1,
	AdvanceApplication = 2,
	WriteOffApplication = 3,
	PaymentReversal = 4,
	WriteOffReversal = 5,
	ReversedBill = 6,
	AccountDebit = 7,
	BeginningBalance = 8,
	CreditOrWriteOff = 9,
	CreditOrWriteOffCostsOnly = 10,
	CreditOrWriteOffFeesOnly = 11,
	CreditOrWriteOffInterestOnly = 12,
	CreditOrWriteOffTaxOnly = 13,
	Invoice = 14,
	Payment = 15,
	PaymentForCostsOnly = 16,
	PaymentForFeesOnly = 17,
	PaymentForInterestOnly = 18,
	PaymentForTaxOnly = 19,
	PaymentFromRetainerCostsOnly = 20,
	PaymentFromRetainerFeesOnly = 21,
	PaymentFromRetainerInterestOnly = 22,
	PaymentFromRetainerTaxOnly = 23,
	PaymentTakenFromRetainer = 24,
	RefundOrReduceCostCredit = 25,
	RefundOrReduceCreditBalance = 26,
	RefundOrReduceFeeCredit = 27,
	RefundOrReduceInterestCredit = 28,
	RefundOrReduceTaxCredit = 29,
	RetainerDisbursement = 30,
	RetainerReceived = 31,
	TrustDisbursement = 32,
	TrustReceipt = 33
}
