/*
 * Response envelope that adds one typed, nullable Data payload to the shared response fields.
 */
namespace UniversalMigrator.Connectivity.LollyLaw;

public record DataResponseJson<TData> : ResponseJson
{
    public TData? Data { get; init; }
}
