namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>
/// Members take implicit values from zero, so Unknown is the default and reordering renumbers every
/// later member.
/// </summary>
enum BillingCodeType
{
    Unknown,
    TaskCode,
    ActivityCode,
    ExpenseCode,
}
