/*
 * Builds cursor-driven walkers over metadata templates, one for the enterprise's own templates and
 * one for the global ones. Each request sends a marker and gets back the next marker with its
 * entries, so pages follow one another in order instead of being reached by computed offsets.
 */
using Box.Sdk.Gen.Managers;
using Box.Sdk.Gen.Schemas;
using System.Collections.Immutable;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Box;

public static class MetadataTemplateEndpoint
{
    public static LinearCursorWalker<MetadataTemplate> GetEnterpriseQuery(
        this IMetadataTemplatesManager This)
        => new()
        {
            GetId = x => x.Id,
            GetPageAsync = async x =>
            {
                var resp = await This.GetEnterpriseMetadataTemplatesAsync(
                    new GetEnterpriseMetadataTemplatesQueryParams
                    {
                        Marker = x.Page,
                        Limit = x.PageSize
                    },
                    cancellationToken: x.Token
                );

                return new GetCursorResponse<string, MetadataTemplate>
                {
                    Values = resp?.Entries.EmptyIfNull().ToImmutableArray(),
                    Next = resp?.NextMarker
                };
            }
        };

    public static LinearCursorWalker<MetadataTemplate> GetGlobalQuery(
        this IMetadataTemplatesManager This)
        => new()
        {
            GetId = x => x.Id,
            GetPageAsync = async x =>
            {
                var resp = await This.GetGlobalMetadataTemplatesAsync(
                    new GetGlobalMetadataTemplatesQueryParams
                    {
                        Marker = x.Page,
                        Limit = x.PageSize
                    },
                    cancellationToken: x.Token
                );

                return new GetCursorResponse<string, MetadataTemplate>
                {
                    Values = resp?.Entries.EmptyIfNull().ToImmutableArray(),
                    Next = resp?.NextMarker
                };
            }
        };
}
