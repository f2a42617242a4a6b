namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for task entries.
    /// </summary>
    public class TaskEntryEndpoint : Endpoint<TaskEntryJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            return "tasks";
        }
    }
}
