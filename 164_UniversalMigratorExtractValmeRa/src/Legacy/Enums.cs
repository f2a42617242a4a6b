/*
 * Declares internal enums that classify legacy records by kind, parent entity, status and type.
 * Every enum lists Unknown first, so Unknown has the value zero and is what default(T) or an unset
 * field yields. Later members take consecutive values, so inserting or reordering members shifts
 * their numbers.
 */
namespace UniversalMigrator.Extract.ValmeRa.Legacy
{
	internal enum CommonNoteParentType { Unknown, Contact, Matter, Vendor };
	internal enum CustomFieldParentType { Unknown, All, Contact, Matter, Vendor, System };
	internal enum EntityType { Unknown, Contact, Vender, Matter, TimeKeeper };
	/// <summary>
	/// None is its own member with the value 4, separate from Unknown at 0.
	/// </summary>
	internal enum GLBankType { Unknown, Operating, Trust, Class, None };
	internal enum InvoiceSubType { Unknown, Unknown_1, Unknown_2 };
	internal enum InvoiceType { Unknown, Bill, Discount, Payment, Dispursement, Unknown_G, Unknown_K };
	internal enum RecordType { Unknown, Asset, Liability, Revenue, Expense };
	internal enum TaskEntryPriority { Unknown, Low, Normal, High };
	internal enum TaskEntryStatus { Unknown, Complete, Deferred, InProgress, NotStarted, WaitingOnSomeone };
	internal enum TaskEntryType { Unknown, CalendarEntry, Limitation, Task };
	internal enum TemplateType { Unknown, ExpenseEntry, TimeEntry, Unknown_A, Unknown_E, Unknown_X };
	internal enum TimeKeeperPosition { Unknown, Unknown_A, Unknown_C, Unknown_L, Unknown_P, Unknown_S };
	/// <summary>
	/// Unknown (0) and Unknown_0 (1) are different values, and Unbilled follows at 2.
	/// </summary>
	internal enum TransactionStatus { Unknown, Unknown_0, Unbilled, Billed, PreBilled, Edited, EditedRecord, Reversed, Reversal, WriteOff, WrittenOff };
	internal enum TrustTransaction1Type { Unknown, TrustToTrustTransfer, InvoicePayment, CheckDeposit, ETransferDeposit, Unknown_Question };
	internal enum TrustTransaction2Type { Unknown, Unknown_P, Unknown_Q, Unknown_T, Unknown_8 };
	internal enum TrustTransaction3Type { Unknown, Unknown_C };
	internal enum TrustTransactionPeriod { Unknown, Regular, Term };
	internal enum TrustTransactionSubType { Unknown, Unknown_0, Unknown_1, Unknown_2 };
}
