namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for events.
    /// </summary>
    public class EventEndpoint : Endpoint<EventJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            // Resource path for events under the API root.
            return "events";
        }
    }
}
