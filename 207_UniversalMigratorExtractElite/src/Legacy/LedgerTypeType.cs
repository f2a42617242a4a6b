namespace UniversalMigrator.Extract.Elite.Legacy
{
    /// <summary>
    /// The type of a ledger.
    /// </summary>
    enum LedgerTypeType
    {
        /// <summary>
        /// Zero is the default, so a ledger without a set side reads as Unknown.
        /// </summary>
        Unknown = 0,

        Credit = 1,

        Debit = 2,
    }
}
