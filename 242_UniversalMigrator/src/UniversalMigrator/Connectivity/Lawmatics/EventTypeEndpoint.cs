namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for event types.
    /// </summary>
    public class EventTypeEndpoint : Endpoint<EventTypeJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            // Event types are a separate resource from events.
            return "event_types";
        }
    }
}
