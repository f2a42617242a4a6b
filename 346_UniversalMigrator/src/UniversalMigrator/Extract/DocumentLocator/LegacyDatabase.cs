/*
 * Gives the DocumentLocator extraction typed queries against the legacy database. Each method
 * passes the inherited Connection's string and type to the matching record's static loader.
 * Callers supply only the key: a parent folder id, a chronicle id, or a numeric key for one
 * version's content.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.DocumentLocator.Legacy;
using LegacyFileSystemObject = UniversalMigrator.Extract.DocumentLocator.Legacy.LegacyFileSystemObject;
using LegacyFileSystemObjectVersion = UniversalMigrator.Extract.DocumentLocator.Legacy.LegacyFileSystemObjectVersion;

namespace UniversalMigrator.Extract.DocumentLocator
{
    internal class LegacyDatabase : System.Threading.Tasks.LegacyDatabaseBase
    {
        #nullable enable

        /// <summary>
        /// Hands the base class a newly created invokers object.
        /// </summary>
        protected override System.Threading.Tasks.LegacyDatabaseInvokers GetSources()
        {
            return new();
        }

        public IAsyncEnumerable<LegacyFileSystemObject> ListLegacyFileSystemObjectsAsync(string ParentFolder, System.Threading.CancellationToken Token = default)
        {
            return LegacyFileSystemObject.ListAsync(Connection.ConnectionString, Connection.ConnectionType, ParentFolder, Token);
        }

        public IAsyncEnumerable<LegacyFileSystemObjectVersion> ListLegacyFileSystemObjectVersionAsync(string ObjectId, System.Threading.CancellationToken Token = default)
        {
            return LegacyFileSystemObjectVersion.ListAsync(Connection.ConnectionString, Connection.ConnectionType, ObjectId, Token);
        }

        /// <summary>
        /// Unlike the two listing methods, this completes with a single record, or null, for the
        /// given key.
        /// </summary>
        public System.Threading.Tasks.Task<LegacyFileSystemObjectVersionContent?> GetLegacyFileSystemObjectVersionContentAsync(long UKey, System.Threading.CancellationToken Token = default)
        {
            return LegacyFileSystemObjectVersionContent.ListAsync(Connection.ConnectionString, Connection.ConnectionType, UKey, Token);
        }
    }
}
