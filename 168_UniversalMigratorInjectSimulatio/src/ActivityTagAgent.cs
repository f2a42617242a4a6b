/*
 * Declares the activity tag agent, which takes its whole check from NamedCatalogAgent.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class ActivityTagAgent : NamedCatalogAgent<ActivityTagPacket, Include_ActivityTag>;
