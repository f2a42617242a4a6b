/*
 * Declares the tag agent, which inherits the subject-or-description check from NamedCatalogAgent.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class TagAgent : NamedCatalogAgent<TagPacket, Include_Tag>;
