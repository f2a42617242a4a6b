namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for time activities.
    /// </summary>
    public class TimeActivityEndpoint : Endpoint<TimeActivityJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            return "time_activities";
        }
    }
}
