/*
 * Declares a staff role entry that adds no members to MiniDirectoryEntryJson, so it has no
 * Immutable flag.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

public record StaffRoleJson : MiniDirectoryEntryJson
{

}
