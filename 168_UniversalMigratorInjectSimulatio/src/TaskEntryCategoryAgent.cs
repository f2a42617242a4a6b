/*
 * Declares the task entry category agent, which inherits the named catalog check unchanged.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class TaskEntryCategoryAgent : NamedCatalogAgent<TaskEntryCategoryPacket, Include_TaskEntryCategory>;
