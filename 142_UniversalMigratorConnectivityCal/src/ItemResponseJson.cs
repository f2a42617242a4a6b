/*
 * Response wrapper whose payload is a single item of type T.
 */
namespace UniversalMigrator.Connectivity.Cal;

public record ItemResponseJson<T> : ResponseJson<T>
{
}
