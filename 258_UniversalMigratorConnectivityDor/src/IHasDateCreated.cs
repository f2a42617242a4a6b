/*
 * Exposes a creation time wrapped in Optional, set only at initialization.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public interface IHasDateCreated
{
    Optional<DateTimeOffset> DateCreated { get; init; }
}
