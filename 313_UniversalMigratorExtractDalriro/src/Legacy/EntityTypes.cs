namespace UniversalMigrator.Extract.Dalriro.Legacy;

/// <summary>
/// Provides helper operations for <see cref="EntityType" /> values.
/// </summary>
internal static class EntityTypes
{
    /// <summary>
    /// Returns the <see cref="EntityType" /> identified by the specified
    /// <see cref="string" /> value.
    /// </summary>
    /// <param name="Type"><see cref="string" /> value.</param>
    /// <returns>Corresponding <see cref="EntityType" />.</returns>
    public static EntityType Parse(string? Type)
        => Type?.ToUpperInvariant() == @"USER"
            ? EntityType.User
            : EntityType.Unknown;
}
