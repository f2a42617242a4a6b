namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for matter sub statuses.
    /// </summary>
    public class MatterSubStatusEndpoint : Endpoint<MatterSubStatusJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            // Sub statuses are a separate resource from matters.
            return "matter_sub_statuses";
        }
    }
}
