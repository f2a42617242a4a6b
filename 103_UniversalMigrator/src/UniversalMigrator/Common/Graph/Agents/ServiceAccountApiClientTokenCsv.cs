/*
 * A CSV record holding an optional tenant, client id, client secret and authority host for
 * service-account authorization.
 */
using CsvHelper;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Graph.Agents;

[CsvRecord]
internal partial record ServiceAccountApiClientTokenCsv : AuthorizationCsv
{
    public string? TenantId { get; init; }
    public string? ClientId { get; init; }
    public string? ClientSecret { get; init; }
    public string? AuthorityHost { get; init; }
}
