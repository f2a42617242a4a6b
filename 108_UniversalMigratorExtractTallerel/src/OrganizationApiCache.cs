using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Provides access to a collection of cached instances of <see cref="OrganizationJson"/>.
/// </summary>
internal class OrganizationApiCache : ApiCache<long, OrganizationJson>
{
    protected override async IAsyncEnumerable<OrganizationJson> GetValuesAsync(ApiClient ApiClient)
    {
        // The whole list is fetched before the first item is yielded; an empty list yields
        // nothing.
        ImmutableArray<OrganizationJson> Values = await ApiClient.Organization.ListAsync();

        foreach (OrganizationJson Value in Values)
        {
            yield return Value;
        }
    }
}
