/*
 * Streams deadline chain templates for every cached organization, calling the API once per
 * organization in cache order and yielding each organization's templates before moving on.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Extracts deadline chains.
/// </summary>
internal class DeadlineChainTemplateApiQuery : ApiQuery<DeadlineChainTemplateJson>
{
    public required OrganizationApiCache Orgs
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<DeadlineChainTemplateJson> GetValuesAsync( ApiClient ApiClient, CancellationToken Token )
    {
        foreach (OrganizationJson Org in Orgs.Values)
        {
            ImmutableArray<DeadlineChainTemplateJson>? Templates = await ApiClient.DeadlineChain.ListTemplatesAsync(Org.Id, Token);

            // A null list result counts as no templates, so that organization is skipped instead
            // of ending the enumeration.
            foreach (DeadlineChainTemplateJson Template in Templates.EmptyIfNull())
            {
                yield return Template;
            }
        }
    }
}
