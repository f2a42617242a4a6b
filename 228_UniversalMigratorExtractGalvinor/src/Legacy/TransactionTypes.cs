/*
 * Turns legacy transaction codes into TransactionType values and derives three things from each
 * type: whether it is a debit or a credit, a display description, and the signed amount of an
 * ArTransaction. Parse is the entry point for raw codes. GetTransactionKind and GetDescription are
 * extension switches over the resulting type. GetTransactionValue first picks which amount field
 * holds the transaction's value for its type, then applies the sign that GetTransactionKind
 * implies. The switches are independent, so a type added to one must also be added to the others;
 * otherwise GetTransactionValue throws for it and GetDescription reports it as "Unknown".
 */
using System;

namespace UniversalMigrator.Extract.Galvinor.Legacy
{
	/// <summary>
	/// Maps code strings to TransactionType and TransactionType to kind and description, using one
	/// switch per direction and no lookup tables.
	/// </summary>
	internal static class TransactionTypes
	{
		/// <summary>
		/// Matching ignores case but not surrounding whitespace. "2a" becomes
		/// RefundOrReduceCreditBalance, while " B" or "B " falls through to Unknown. A null input
		/// also returns Unknown, and only the exact empty string returns Unknown_Blank.
		/// </summary>
		public static TransactionType Parse( string? Input )
		{
			// The null-conditional makes a null input switch on null, which matches no case label,
			// including "".
			switch ( Input?.ToUpperInvariant() )
			{
				case "B":
				{
					return TransactionType.Invoice;
				}
				case "3":
				{
					return TransactionType.BeginningBalance;
				}
				case "D":
				{
					return TransactionType.AccountDebit;
				}
				case "2A":
				{
					return TransactionType.RefundOrReduceCreditBalance;
				}
				case "2C":
				{
					return TransactionType.RefundOrReduceCostCredit;
				}
				case "2F":
				{
					return TransactionType.RefundOrReduceFeeCredit;
				}
				case "2I":
				{
					return TransactionType.RefundOrReduceInterestCredit;
				}
				case "2R":
				{
					return TransactionType.RetainerReceived;
				}
				case "2T":
				{
					return TransactionType.RefundOrReduceTaxCredit;
				}
				case "2B":
				{
					return TransactionType.ReversedBill;
				}
				case "2RA":
				{
					return TransactionType.RetainerDisbursement;
				}
				case "P":
				{
					return TransactionType.Payment;
				}
				case "4C":
				{
					return TransactionType.PaymentForCostsOnly;
				}
				case "4F":
				{
					return TransactionType.PaymentForFeesOnly;
				}
				case "4I":
				{
					return TransactionType.PaymentForInterestOnly;
				}
				case "4P":
				{
					return TransactionType.PaymentTakenFromRetainer;
				}
				case "4T":
				{
					return TransactionType.PaymentForTaxOnly;
				}
				case "Q":
				{
					return TransactionType.CreditOrWriteOff;
				}
				case "5C":
				{
					return TransactionType.CreditOrWriteOffCostsOnly;
				}
				case "5F":
				{
					return TransactionType.CreditOrWriteOffFeesOnly;
				}
				case "5I":
				{
					return TransactionType.CreditOrWriteOffInterestOnly;
				}
				case "5T":
				{
					return TransactionType.CreditOrWriteOffTaxOnly;
				}
				case "5R":
				{
					return TransactionType.TrustReceipt;
				}
				case "5RA":
				{
					return TransactionType.TrustDisbursement;
				}
				case "5A":
				{
					return TransactionType.AdvanceApplication;
				}
				case "5AD":
				{
					return TransactionType.WriteOffApplication;
				}
				case "5D":
				{
					return TransactionType.PaymentReversal;
				}
				case "5DW":
				{
					return TransactionType.WriteOffReversal;
				}
				case "4PA":
				{
					return TransactionType.PaymentFromRetainerFeesOnly;
				}
				case "4PC":
				{
					return TransactionType.PaymentFromRetainerCostsOnly;
				}
				case "4PI":
				{
					return TransactionType.PaymentFromRetainerInterestOnly;
				}
				case "4PT":
				{
					return TransactionType.PaymentFromRetainerTaxOnly;
				}
				// Only a zero-length code lands here; a code of spaces is not trimmed, so it
				// returns Unknown instead.
				case "":
				{
					return TransactionType.Unknown_Blank;
				}
			}

			// This is reached for null and for any code not listed above, such as "4X" or "5RB".
			return TransactionType.Unknown;
		}

		/// <summary>
		/// Credit means the amount is negated by GetTransactionValue. Unknown_Blank counts as a
		/// Debit here, while Unknown and any unlisted enum value give TransactionKind.Unknown,
		/// which GetTransactionValue leaves unsigned.
		/// </summary>
		public static TransactionKind GetTransactionKind( this TransactionType This )
		{
			return This switch
			{
				TransactionType.Invoice                 => TransactionKind.Debit,
				TransactionType.Payment                 => TransactionKind.Credit,
				TransactionType.CreditOrWriteOff        => TransactionKind.Credit,
				TransactionType.RetainerReceived        => TransactionKind.Credit,
				TransactionType.RetainerDisbursement    => TransactionKind.Debit,
				TransactionType.PaymentTakenFromRetainer => TransactionKind.Credit,
				TransactionType.TrustDisbursement       => TransactionKind.Debit,
				TransactionType.TrustReceipt            => TransactionKind.Credit,
				TransactionType.CreditOrWriteOffCostsOnly => TransactionKind.Credit,
				TransactionType.CreditOrWriteOffFeesOnly => TransactionKind.Credit,
				TransactionType.CreditOrWriteOffInterestOnly => TransactionKind.Credit,
				TransactionType.CreditOrWriteOffTaxOnly => TransactionKind.Credit,
				TransactionType.AdvanceApplication      => TransactionKind.Credit,
				TransactionType.WriteOffApplication     => TransactionKind.Credit,
				TransactionType.PaymentForCostsOnly     => TransactionKind.Credit,
				TransactionType.PaymentForFeesOnly      => TransactionKind.Credit,
				TransactionType.PaymentForInterestOnly  => TransactionKind.Credit,
				TransactionType.PaymentReversal         => TransactionKind.Debit,
				TransactionType.PaymentForTaxOnly       => TransactionKind.Credit,
				TransactionType.RefundOrReduceCreditBalance => TransactionKind.Credit,
				TransactionType.RefundOrReduceCostCredit => TransactionKind.Credit,
				TransactionType.RefundOrReduceFeeCredit => TransactionKind.Credit,
				TransactionType.RefundOrReduceInterestCredit => TransactionKind.Credit,
				TransactionType.RefundOrReduceTaxCredit => TransactionKind.Credit,
				TransactionType.WriteOffReversal        => TransactionKind.Debit,
				TransactionType.PaymentFromRetainerFeesOnly => TransactionKind.Credit,
				TransactionType.PaymentFromRetainerCostsOnly => TransactionKind.Credit,
				TransactionType.PaymentFromRetainerInterestOnly => TransactionKind.Credit,
				TransactionType.PaymentFromRetainerTaxOnly => TransactionKind.Credit,
				TransactionType.ReversedBill            => TransactionKind.Debit,
				TransactionType.Unknown_Blank           => TransactionKind.Debit,
				TransactionType.BeginningBalance        => TransactionKind.Debit,
				TransactionType.AccountDebit            => TransactionKind.Debit,
				TransactionType.Unknown                 => TransactionKind.Unknown,
				_                                       => TransactionKind.Unknown
			};
		}

		/// <summary>
		/// Both Unknown and Unknown_Blank fall to the default arm, so the two are shown with the
		/// same "Unknown" text.
		/// </summary>
		public static string GetDescription( this TransactionType This )
		{
			return This switch
			{
				TransactionType.AccountDebit                => "Account Debit",
				TransactionType.BeginningBalance            => "Beginning Balance",
				TransactionType.CreditOrWriteOff            => "Credit or Write-Off",
				TransactionType.CreditOrWriteOffCostsOnly   => "Credit or Write-Off, Costs Only",
				TransactionType.CreditOrWriteOffFeesOnly    => "Credit or Write-Off, Fees Only",
				TransactionType.CreditOrWriteOffInterestOnly => "Credit or Write-Off, Interest Only",
				TransactionType.CreditOrWriteOffTaxOnly     => "Credit or Write-Off, Tax Only",
				TransactionType.Invoice                     => "Invoice",
				TransactionType.Payment                     => "Payment",
				TransactionType.PaymentForCostsOnly         => "Payment For Costs Only",
				TransactionType.PaymentForFeesOnly          => "Payment For Fees Only",
				TransactionType.PaymentForInterestOnly      => "Payment For Interest Only",
				TransactionType.PaymentForTaxOnly           => "Payment For Tax Only",
				TransactionType.PaymentFromRetainerCostsOnly => "Payment From Retainer, Costs Only",
				TransactionType.PaymentFromRetainerFeesOnly => "Payment From Retainer, Fees Only",
				TransactionType.PaymentFromRetainerInterestOnly => "Payment From Retainer, Interest Only",
				TransactionType.PaymentFromRetainerTaxOnly  => "Payment From Retainer, Tax Only",
				TransactionType.PaymentTakenFromRetainer    => "Payment Taken From Retainer",
				TransactionType.RefundOrReduceCreditBalance => "Refund or Reduce Credit Balance",
				TransactionType.RefundOrReduceCostCredit    => "Refund or Reduce Cost Credit",
				TransactionType.RefundOrReduceFeeCredit     => "Refund or Reduce Fee Credit",
				TransactionType.RefundOrReduceInterestCredit => "Refund or Reduce Interest Credit",
				TransactionType.RefundOrReduceTaxCredit     => "Refund or Reduce Tax Credit",
				TransactionType.RetainerDisbursement        => "Retainer Disbursement",
				TransactionType.RetainerReceived            => "Retainer Received",
				TransactionType.TrustDisbursement           => "Trust Disbursement",
				TransactionType.TrustReceipt                => "Trust Receipt",
				TransactionType.AdvanceApplication          => "Advance Application",
				TransactionType.WriteOffApplication         => "Write-Off Application",
				TransactionType.PaymentReversal             => "Payment Reversal",
				TransactionType.WriteOffReversal            => "Write-Off Reversal",
				TransactionType.ReversedBill                => "Reversed Bill",
				_                                           => "Unknown",
			};
		}
	}

	/// <summary>
	/// Holds the value calculation for ArTransaction, which depends on TransactionTypes for the
	/// debit or credit sign.
	/// </summary>
	internal static class ArTransactionExtensions
	{
		/// <summary>
		/// Returns the transaction's amount signed by kind: debits keep their sign and credits are
		/// negated. For example, an Invoice with Fees 200 yields 200, and a Payment with Charge 150
		/// is a Credit, so it yields -150.
		/// </summary>
		public static decimal GetTransactionValue( this ArTransaction This )
		{
			// Chooses which stored amount represents the transaction. Invoice, BeginningBalance
			// and AccountDebit read Fees. RetainerReceived and TrustReceipt read TCharge. The
			// refund-or-reduce cost and fee credits add TCharge and Retainer, while the interest
			// and tax credits add Charge and Retainer. Most other types read Charge. For example,
			// RefundOrReduceCostCredit with TCharge 40 and Retainer 10 gives 50, which becomes -50
			// after the sign step. ReversedBill and Unknown_Blank always give zero. Unknown and
			// any unlisted value throw InvalidOperationException.
			decimal calculateMadeOnUnavailableFields(ArTransaction This)
			{
				return This.TransactionType switch
				{
					TransactionType.Invoice                 => This.Fees,
					TransactionType.Payment                 => This.Charge,
					TransactionType.CreditOrWriteOff        => This.Charge,
					TransactionType.RetainerReceived        => This.TCharge,
					TransactionType.RetainerDisbursement    => This.Charge,
					TransactionType.PaymentTakenFromRetainer => This.Charge,
					TransactionType.TrustDisbursement       => This.Charge,
					TransactionType.TrustReceipt            => This.TCharge,
					TransactionType.CreditOrWriteOffCostsOnly => This.Charge,
					TransactionType.CreditOrWriteOffFeesOnly => This.Charge,
					TransactionType.CreditOrWriteOffInterestOnly => This.Charge,
					TransactionType.CreditOrWriteOffTaxOnly => This.Charge,
					TransactionType.AdvanceApplication      => This.Charge,
					TransactionType.WriteOffApplication     => This.Charge,
					TransactionType.PaymentForCostsOnly     => This.Charge,
					TransactionType.PaymentForFeesOnly      => This.Charge,
					TransactionType.PaymentForInterestOnly  => This.Charge,
					TransactionType.PaymentReversal         => This.Charge,
					TransactionType.PaymentForTaxOnly       => This.Charge,
					TransactionType.RefundOrReduceCreditBalance => This.Charge,
					TransactionType.PaymentFromRetainerFeesOnly => This.Charge,
					TransactionType.PaymentFromRetainerCostsOnly => This.Charge,
					TransactionType.PaymentFromRetainerInterestOnly => This.Charge,
					TransactionType.PaymentFromRetainerTaxOnly => This.Charge,
					TransactionType.RefundOrReduceCostCredit => This.TCharge + This.Retainer,
					TransactionType.RefundOrReduceFeeCredit => This.TCharge + This.Retainer,
					TransactionType.RefundOrReduceInterestCredit => This.Charge + This.Retainer,
					TransactionType.RefundOrReduceTaxCredit => This.Charge + This.Retainer,
					TransactionType.WriteOffReversal => This.Charge,
					TransactionType.ReversedBill            => 0M,
					TransactionType.Unknown_Blank           => 0M,
					TransactionType.BeginningBalance        => This.Fees,
					TransactionType.AccountDebit            => This.Fees,
					_ => throw new InvalidOperationException( "Transaction type does not exist in code." )
				};
			}

			// Multiplies by -1 only when the kind is Credit. Debit and Unknown kinds both keep the
			// base amount, and a zero base stays zero either way.
			decimal UndoNegation( decimal Base ) =>
				TransactionTypes.GetTransactionKind( This.TransactionType ) == TransactionKind.Credit
				? (-1M * Base)
				: (1M * Base);

			// The field lookup runs as the argument before the sign lookup, so an unsupported type
			// throws before its kind is ever checked.
			return UndoNegation( calculateMadeOnUnavailableFields( This ) );
		}
	}
}
