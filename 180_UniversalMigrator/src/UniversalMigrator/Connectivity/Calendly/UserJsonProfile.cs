/*
 * Carries one user profile as a long-keyed JSON record with an optional owner id.
 */
namespace UniversalMigrator.Connectivity.Calendly;


public record UserJsonProfile() : JsonBase<long>
{
    public long? Owner_Id { get; init; }

    public string Description { get; init; }

    public string Locale { get; init; }

    public string Name { get; init; }

    public string Slug { get; init; }

    public string Timezone { get; init; }
}
