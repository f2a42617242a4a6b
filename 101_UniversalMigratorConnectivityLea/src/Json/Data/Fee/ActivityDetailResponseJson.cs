/*
 * Wraps a single fee activity record under its Fee property.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Fee;
public record ActivityDetailResponseJson : JsonRecord
{
    public ActivityDetailJson Fee { get; init; }
}
