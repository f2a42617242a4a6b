namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial
{
    public partial record AccountCsv
    {
        /// <summary>
        /// The value of a column that a record is made without.
        /// </summary>
        private static string Default => string.Empty;
    }
}
