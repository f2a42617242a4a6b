namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for stages.
    /// </summary>
    public class StageEndpoint : Endpoint<StageJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            // Resource path for stages.
            return "stages";
        }
    }
}
