namespace UniversalMigrator.Extract.FilePro.Legacy;

/// <summary>
/// 00xx000x - Positions 5 and 6 are 1 for a financial impact on the matter.
/// 00xx001x - Positions 5 and 6 are 2 for a non financial impact on the matter.
/// </summary>
public enum ExpenseTransactionType
{
    /// <summary>
    /// Zero is the default for any unset or unrecognised code, so transactions of unknown kind land
    /// here.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// 00xx000x - Positions 5 and 6 are 1 for a financial impact on the matter.
    /// 00xx001x - Positions 5 and 6 are 2 for a non financial impact on the matter.
    /// </summary>
    Financial = 1,

    /// <summary>
    /// Value 2 marks a transaction with no financial impact on the matter.
    /// </summary>
    Non = 2
}
