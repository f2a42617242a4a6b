namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// Bank Account Type Describes the general ledger code that the bank account integrates with.
/// </summary>
internal enum BankAccountType
{
    /// <summary>
    /// Numbers must stay as they are because stored records hold them; renaming members is
    /// harmless, renumbering misreads data.
    /// </summary>
    Unknown = 0,
    A = 1,
    L = 2,
    E = 3,
    I = 4,
    X = 5,
    Checking = 6,
    Other = 7
}
