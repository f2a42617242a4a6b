/*
 * Adds no members and reuses MiniDirectoryEntryJson's shape under its own type name.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

public record DocumentCategoryJson : MiniDirectoryEntryJson
{
}
