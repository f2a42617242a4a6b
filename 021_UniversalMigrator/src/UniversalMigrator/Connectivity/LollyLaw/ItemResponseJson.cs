/*
 * Response shape for a single-object payload, adding nothing beyond DataResponseJson.
 */
namespace UniversalMigrator.Connectivity.LollyLaw;

public record ItemResponseJson<TJson> : DataResponseJson<TJson>
{
}
