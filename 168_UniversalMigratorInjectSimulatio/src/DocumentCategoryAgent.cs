/*
 * Declares the document category agent, which inherits NamedCatalogAgent's subject-or-description
 * check unchanged.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class DocumentCategoryAgent : NamedCatalogAgent<DocumentCategoryPacket, Include_DocumentCategory>;
