/*
 * Indexes the cached project types by Name, reading the cache itself as the value stream.
 */
namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class ProjectTypesByName : AsyncLookup<string, ProjectTypeJson>
{
    public required ProjectTypeApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<ProjectTypeJson> GetValuesAsync() => Cache;

    protected override string GetId(ProjectTypeJson Input) => Input.Name;
}
