/*
 * Declares the practice area agent, which inherits the named catalog check unchanged.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class PracticeAreaAgent : NamedCatalogAgent<PracticeAreaPacket, Include_PracticeArea>;
