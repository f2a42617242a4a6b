namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for expense activities.
    /// </summary>
    public class ExpenseActivityEndpoint : Endpoint<ExpenseActivityJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            // Resource path for expense activities.
            return "expense_activities";
        }
    }
}
