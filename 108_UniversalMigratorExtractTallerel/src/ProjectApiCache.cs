namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Provides access to a collection of cached instances of <see cref="ProjectJson"/>.
/// </summary>
internal class ProjectApiCache : ApiCache<long, ProjectJson>
{
    public required ProjectIdApiCache Projects
    {
        protected get;
        init;
    }

    /// <summary>
    /// Reads SafeValues rather than Values; projects whose lookup returns null are left out.
    /// </summary>
    protected override IAsyncEnumerable<ProjectJson> GetValuesAsync( ApiClient ApiClient ) =>
        Projects.SafeValues
            .ToAsyncEnumerable()
            .ConvertAsync(x => ApiClient.Matter.GetAsync(x.Id), () => AgentConcurrency.WebRequests)
            .WhereIsNotNull();
}
