/*
 * Carries two string-typed item references, Case and Insurance, as a JSON record.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer
{
    public record ClientInsuranceJsonRelationships : JsonRecord
    {
        public ItemIdReferenceJson<string> Case { get; init; }
        public ItemIdReferenceJson<string> Insurance { get; init; }
    }
}
