/*
 * Internal enums classify legacy attachments, bank accounts, custom column kinds, ledger entries
 * and matter stages.
 */
using System.IO;

namespace UniversalMigrator.Extract.Juris.Legacy {
	internal enum AttachmentType {
		/// <summary>
		/// Every enum here puts Unknown at zero, so an unset default value reads as Unknown.
		/// </summary>
		Unknown = 0,
		File = 1,
		Log = 2
	}

	internal enum BankAccountType {
		Unknown = 0,
		Operating = 1,
		Trust = 2
	}

	internal enum CustomColumnDefinitionKind {
		Unknown = 0,
		NotPresent = 1,
		Character = 2
	}

	internal enum LedgerType {
		Unknown = 0,
		PPD1 = 1,
		PPD5 = 2,
		PrepaidPayment = 3,
		ARForward = 4,
		Bill = 5,
		Reversal = 6,
		CashPayment = 7,
		Adjustment = 8,
		TrustPayment = 9,
		/// <summary>
		/// Undo kinds for Bill, PrepaidPayment and TrustPayment are numbered 10 to 12.
		/// </summary>
		Bill_Undo = 10,
		PrepaidPayment_Undo = 11,
		TrustPayment_Undo = 12,
	}

	internal enum MatterStage {
		Unknown = 0,
		Open = 1,
		Closed = 2,
		FinalBillSent = 3,
		ReadyToPurge = 4
	}

}
