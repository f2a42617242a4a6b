namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for relationship types.
    /// </summary>
    public class RelationshipTypeEndpoint : Endpoint<RelationshipTypeJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            // Relationship types are a separate resource from relationships.
            return "relationship_types";
        }
    }
}
