/*
 * Exposes a modification time wrapped in Optional, set only at initialization.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public interface IHasDateModified
{
    Optional<DateTimeOffset> DateModified { get; init; }
}
