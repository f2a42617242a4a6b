/*
 * Declares a cache of MatterDocumentFolderTree values keyed by long; the body is empty, so all
 * behavior comes from LegacyDatabaseDictionary.
 */
using System.Data.SqlClient;
using Framework;
using Framework.LegacyEncryption;
using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal class MatterDocumentFolderTreeCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterDocumentFolderTree>
{
}
