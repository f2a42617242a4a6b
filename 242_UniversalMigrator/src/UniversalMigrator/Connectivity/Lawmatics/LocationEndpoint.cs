namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for locations.
    /// </summary>
    public class LocationEndpoint : Endpoint<LocationJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            // Resource path for locations.
            return "locations";
        }
    }
}
