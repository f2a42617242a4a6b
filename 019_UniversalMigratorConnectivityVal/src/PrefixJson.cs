/*
 * Declares a prefix entry type that adds no members to MiniDirectoryEntryJson.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

public record PrefixJson : MiniDirectoryEntryJson
{

}
