/*
 * Reads a legacy document-management database: it registers a fixed set of table list calls as
 * sources, and it offers lookups by folder or document id plus reads of custom picklist tables.
 * Each query method casts the inherited Connection to PolymorphicDatabaseConnection. It then
 * passes that connection's string and type, with the id and the cancellation token, to a static
 * method on a Legacy row type. Custom table reads are routed by checking which of three Picklist
 * dictionaries on Legacy.CustomColumns holds the table id, and an id found in none of them throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.IManage
{
    internal class LegacyDatabase : LegacyDatabaseBase
    {
        /// <summary>
        /// Builds the collection of list methods that the base class draws from. Each entry is a
        /// method group, so nothing is queried here; the methods are only registered.
        /// </summary>
        protected override LegacyDatabaseInvokers GetSources()
        {
            LegacyDatabaseInvokers sources = new LegacyDatabaseInvokers
            {
            { Legacy.Caption.ListAsync },
            { Legacy.DocumentCategory1.ListAsync },
            { Legacy.DocumentCategory2.ListAsync },
            { Legacy.DocumentFile.ListAsync },
            { Legacy.DocumentFileVersion.ListAsync },
            { Legacy.DocumentFolder.ListAsync },
            { Legacy.DocumentLocation.ListAsync },
            { Legacy.DocumentServer.ListAsync },
            { Legacy.FileType.ListAsync },
            { Legacy.DocumentHistory.ListAsync },
            { Legacy.User.ListAsync },
            { Legacy.UserCategory.ListAsync },
            { Legacy.UserCategoryParticipant.ListAsync },
            };

            return sources;
        }

        /// <summary>
        /// Loads one folder row by id. The cast assumes Connection is a
        /// PolymorphicDatabaseConnection, and any other connection type makes it throw
        /// InvalidCastException.
        /// </summary>
        public Task<Legacy.DocumentFolder> GetFolderAsync(long FolderId, CancellationToken Token = default)
        {
            return Legacy.DocumentFolder.GetAsync(
                ((PolymorphicDatabaseConnection)Connection).ConnectionString,
                ((PolymorphicDatabaseConnection)Connection).ConnectionType,
                FolderId,
                Token);
        }

        public Task<Legacy.DocumentFolder> GetDocumentAsync(long FolderId, CancellationToken Token = default)
        {
            return Legacy.DocumentFolder.GetAsync(
                ((PolymorphicDatabaseConnection)Connection).ConnectionString,
                ((PolymorphicDatabaseConnection)Connection).ConnectionType,
                FolderId,
                Token);
        }

        /// <summary>
        /// Passes the document id straight through to the location query without checking it.
        /// </summary>
        public IAsyncEnumerable<Legacy.DocumentLocation> ListLocationsAsync(
            long DocumentId,
            CancellationToken Token = default)
        {
            return Legacy.DocumentLocation.ListAsync(
                ((PolymorphicDatabaseConnection)Connection).ConnectionString,
                ((PolymorphicDatabaseConnection)Connection).ConnectionType,
                DocumentId,
                Token);
        }

        /// <summary>
        /// Same connection handling as the location query, but returns the history rows for one
        /// document id.
        /// </summary>
        public IAsyncEnumerable<Legacy.DocumentHistory> ListHistoryAsync(
            long DocumentId,
            CancellationToken Token = default)
        {
            return Legacy.DocumentHistory.ListAsync(
                ((PolymorphicDatabaseConnection)Connection).ConnectionString,
                ((PolymorphicDatabaseConnection)Connection).ConnectionType,
                DocumentId,
                Token);
        }

        /// <summary>
        /// Returns the stored file versions for one document id, with the same connection handling.
        /// </summary>
        public IAsyncEnumerable<Legacy.DocumentFileVersion> ListDocumentVersionsAsync(
            long DocumentId,
            CancellationToken Token = default)
        {
            return Legacy.DocumentFileVersion.ListAsync(
                ((PolymorphicDatabaseConnection)Connection).ConnectionString,
                ((PolymorphicDatabaseConnection)Connection).ConnectionType,
                DocumentId,
                Token);
        }

        /// <summary>
        /// Checks Picklist1 first, then Picklist2, then Picklist3. An id held by more than one
        /// dictionary is therefore read through the lowest-numbered table type. For example, an id
        /// found only in Picklist2 goes to ListCustomTable2sAsync.
        /// </summary>
        public IAsyncEnumerable<Legacy.CustomTableBase> ListCustomTableAsync(int TableId, CancellationToken Token = default)
        {
            // This empty default never reaches the caller, because every branch below either
            // replaces it or throws.
            IAsyncEnumerable<Legacy.CustomTableBase> result = AsyncEnumerable.Empty<Legacy.CustomTableBase>();

            if (Legacy.CustomColumns.Picklist1.ContainsKey(TableId))
            {
                result = ListCustomTable1sAsync(TableId, Token);
            }
            else if (Legacy.CustomColumns.Picklist2.ContainsKey(TableId))
            {
                result = ListCustomTable2sAsync(TableId, Token);
            }
            else if (Legacy.CustomColumns.Picklist3.ContainsKey(TableId))
            {
                result = ListCustomTable3sAsync(TableId, Token);
            }
            else
            {
                // An id in none of the three dictionaries is treated as an error, not as an empty
                // result.
                throw new InvalidOperationException(a.be.se());
            }

            return result;
        }

        /// <summary>
        /// Repeats the membership check so that direct callers get the same guard as the
        /// dispatcher. The error message puts the table id between two fixed text parts.
        /// </summary>
        public IAsyncEnumerable<Legacy.CustomTable1> ListCustomTable1sAsync(int TableId, CancellationToken Token = default)
        {
            if (!Legacy.CustomColumns.Picklist1.ContainsKey(TableId))
            {
                throw new InvalidOperationException($"{a.be.sf()}{TableId}{a.be.sg()}");
            }

            return Legacy.CustomTable1.ListAsync(
                ((PolymorphicDatabaseConnection)Connection).ConnectionString,
                ((PolymorphicDatabaseConnection)Connection).ConnectionType,
                TableId,
                Token);
        }

        /// <summary>
        /// Same guard as the first table reader, but against Picklist2, with its own trailing
        /// message part.
        /// </summary>
        public IAsyncEnumerable<Legacy.CustomTable2> ListCustomTable2sAsync(int TableId, CancellationToken Token = default)
        {
            if (!Legacy.CustomColumns.Picklist2.ContainsKey(TableId))
            {
                throw new InvalidOperationException($"{a.be.sf()}{TableId}{a.be.sh()}");
            }

            return Legacy.CustomTable2.ListAsync(
                ((PolymorphicDatabaseConnection)Connection).ConnectionString,
                ((PolymorphicDatabaseConnection)Connection).ConnectionType,
                TableId,
                Token);
        }

        /// <summary>
        /// Same guard against Picklist3, and then reads through Legacy.CustomTable3.
        /// </summary>
        public IAsyncEnumerable<Legacy.CustomTable3> ListCustomTable3sAsync(int TableId, CancellationToken Token = default)
        {
            if (!Legacy.CustomColumns.Picklist3.ContainsKey(TableId))
            {
                throw new InvalidOperationException($"{a.be.sf()}{TableId}{a.be.si()}");
            }

            return Legacy.CustomTable3.ListAsync(
                ((PolymorphicDatabaseConnection)Connection).ConnectionString,
                ((PolymorphicDatabaseConnection)Connection).ConnectionType,
                TableId,
                Token);
        }
    }
}
