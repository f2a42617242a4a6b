/*
 * Declares the int-backed enumerations the legacy ProLaw extraction code uses to classify
 * activities, columns, form controls, docket entries, ledger rows, accounts and matter status,
 * each with explicit values.
 */
namespace UniversalMigrator.Extract.ProLaw.Legacy
{
    internal enum ActivityStage
    {
        Unknown = 0, Billed = 1, WIP = 2, Batch = 3,
    }

    internal enum ActivityType
    {
        Unknown = 0, Cost_Soft = 1, Cost_Hard = 2, Time = 3, Interest = 4, Tax = 5,
    }

    internal enum ColumnType
    {
        Unknown = 0, Date = 1, DateTime = 2, Integer = 3, Money = 4, Text = 5, VarChar = 6,
    }

    internal enum ControlType
    {
        Unknown = 0, TextArea = 1, TextLine_Small = 2, TextLine_Medium = 3, TextLine_Large = 4,
        Date = 5, DateTime = 6, Checkbox = 7, Number = 8, Money = 9, SSN = 10, Phone = 11,
        Picklist_Custom = 12, Picklist_Contact = 13,
    }

    internal enum DocketGoupwareType
    {
        Unknown = 0, Task = 1, Appointment = 2, Email = 3,
    }

    /// <summary>
    /// DocketType alone is public, so it may appear in public members; the other enums stay
    /// internal to the assembly.
    /// </summary>
    public enum DocketType
    {
        Unknown = 0, Document = 1, Note = 2, Docket = 3,
    }

    internal enum FinancialAccountType
    {
        Unknown = 0, Unknown_A = 1, Unknown_E = 2, Unknown_I = 3, Unknown_L = 4, Unknown_X = 5
    }

    internal enum LedgerType
    {
        Unknown = 0, Statement = 1, Payment = 2, UnappliedCash = 3, WriteOff = 4,
    }

    internal enum MatterStatus
    {
        /// <summary>
        /// MatterStatus has no Unknown member, so a default or unset value reads as Open.
        /// </summary>
        Open = 0, Closed = 1,
    }
}
