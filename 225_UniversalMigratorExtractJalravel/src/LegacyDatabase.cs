/*
 * Exposes the Jalravel legacy database as readers of rows. GetSources registers each legacy record
 * type's ListAsync with LegacyDatabaseBase, and ListCustomTablesAsync reads one named custom table
 * through the inherited Connection.
 */
#pragma warning disable CS1591

using UniversalMigrator.Extract.Jalravel.Legacy;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Jalravel
{
    internal class LegacyDatabase : LegacyDatabaseBase
    {
        /// <summary>
        /// Custom tables are not among the registered sources, so they are read only when a caller
        /// names one. The connection string, connection type, table name and token all go to
        /// CustomTable.ListAsync.
        /// </summary>
        public IAsyncEnumerable<CustomTable> ListCustomTablesAsync(string Table, CancellationToken Token = default) => CustomTable.ListAsync(Connection.ConnectionString, Connection.ConnectionType, Table, Token);

        /// <summary>
        /// Each entry is a method group that the collection initializer hands to
        /// LegacyDatabaseInvokers.Add. A new legacy type's ListAsync must match that delegate to be
        /// listed.
        /// </summary>
        protected override LegacyDatabaseInvokers GetSources() => new LegacyDatabaseInvokers()
        {
            Court.ListAsync,
            Contact.ListAsync,
            ContactContext.ListAsync,
            Client.ListAsync,
            ContactCategory.ListAsync,
            CustomAttributeValue.ListAsync,
            DocumentLibrary.ListAsync,
            Entity.ListAsync,
            Party.ListAsync,
            EntityContext.ListAsync,
            EntityPhoneAddress.ListAsync,
            EntityPostalAddress.ListAsync,
            ManyToMany.ListAsync,
            Matter.ListAsync,
            PracticeArea.ListAsync,
            User.ListAsync,
            UserGroup.ListAsync,
            UserGroupAssignment.ListAsync,
            UserRole.ListAsync,
            UserRoleAssignment.ListAsync,
            DocumentFile.ListAsync,
            DocumentFileContainingDocumentFile.ListAsync,
            DocumentFileStorage.ListAsync,
            DocumentFileVersion.ListAsync,
            DocumentFolder.ListAsync,
            DocumentFolderContainingDocumentFile.ListAsync,
            DocumentFolderContainingDocumentFolder.ListAsync,
            IdContainingDocumentFolder.ListAsync,
        };
    }
}
