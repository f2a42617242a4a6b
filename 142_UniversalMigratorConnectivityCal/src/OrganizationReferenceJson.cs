/*
 * References an organization by a long key and carries its IsPlatform flag.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cal;

public record OrganizationReferenceJson : JsonRecord<long>
{
    public bool IsPlatform { get; init; }
}
