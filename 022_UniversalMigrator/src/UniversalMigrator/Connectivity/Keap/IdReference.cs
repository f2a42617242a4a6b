/*
 * Long-keyed identifier records; the generic variant adds only a type parameter.
 */
namespace UniversalMigrator.Connectivity.Keap;

public record IdReference()
    : IdRecord<long>()
{
}

public record IdReference<TJson>()
    : IdReference()
{
}  
