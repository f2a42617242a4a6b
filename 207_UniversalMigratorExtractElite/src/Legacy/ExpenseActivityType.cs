namespace UniversalMigrator.Extract.Elite.Legacy
{
    /// <summary>
    /// The type of activity for an expense.
    /// </summary>
    public enum ExpenseActivityType
    {
        /// <summary>
        /// Zero is the default for an unset field, so unassigned values read as Unknown.
        /// </summary>
        Unknown = 0,

        HardCost = 1,

        SoftCost = 2,
    }
}
