namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for relationships.
    /// </summary>
    public class RelationshipEndpoint : Endpoint<RelationshipJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            // Resource path for relationships.
            return "relationships";
        }
    }
}
