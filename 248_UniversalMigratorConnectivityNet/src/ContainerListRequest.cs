/*
 * Extends EnvRequest with a filter string and a filter type for listing containers; both have
 * defaults, so an unset request carries an empty filter.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record ContainerListRequest : EnvRequest
{
        /// <summary>
        /// ND "Web API"
        /// https://netdocuments.atlassian.net/wiki/spaces/OP/pages/63173590/cabinet.json+-+Get+Cabinets
        ///
        /// .Net SDK:
        /// https://folio3.github.io/netdocuments-net-sdk/api/Net.Docs.Api.Cabinets.html#Net_Docs_Api_Cabinets_GetCabinetById_Net_Docs_Models_GetFilter_
        /// </summary>
    public String Filter { get; init; } = String.Empty;

    /// <summary>
    /// Include unless a caller sets it.
    /// </summary>
    public FilterType FilterType { get; init; } = FilterType.Include;
}
