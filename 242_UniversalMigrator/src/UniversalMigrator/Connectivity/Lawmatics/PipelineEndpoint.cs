namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for pipelines.
    /// </summary>
    public class PipelineEndpoint : Endpoint<PipelineJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            // Resource path for pipelines.
            return "pipelines";
        }
    }
}
