namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Provides access to a collection of cached instances of <see cref="MatterRelationshipJson"/>.
/// </summary>
internal class MatterRelationshipApiCache : ApiCache<long, MatterRelationshipJson>
{
    public required ProjectIdApiCache Projects
    {
        protected get;
        init;
    }

    /// <summary>
    /// Several projects can share one relationship, so duplicates are dropped by Id, keeping the
    /// first one seen.
    /// </summary>
    protected override IAsyncEnumerable<MatterRelationshipJson> GetValuesAsync( ApiClient ApiClient ) =>
        Projects.Values
            .ToAsyncEnumerable()
            .ConvertAsync(x => ApiClient.MatterRelationship.GetAsync(x.Id), () => AgentConcurrency.WebRequests)
            .WhereIsNotNull()
            .DistinctBy(x => x.Id);
}
