/*
 * Derives the task-entry record from its base without adding members, inheriting every base
 * property.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Dynamics;

public record TaskEntryJson : TaskEntryBaseJson;
