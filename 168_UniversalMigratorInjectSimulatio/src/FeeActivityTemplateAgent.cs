/*
 * Declares the fee activity template agent, which inherits the named catalog check unchanged.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class FeeActivityTemplateAgent : NamedCatalogAgent<FeeActivityTemplatePacket, Include_FeeActivityTemplate>;
