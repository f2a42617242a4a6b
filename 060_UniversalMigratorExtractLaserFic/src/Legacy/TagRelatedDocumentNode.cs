/*
 * Reads links between tags and document entries from the tagdocentrylink table, either all of them
 * or only those for one document entry. Each link becomes a record whose Id is the pair of tag and
 * entry IDs, which are also kept as separate properties.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.LaserFiche.Legacy;

internal record TagRelatedDocumentNode : LegacyRecord<(long TagId, long DocumentNodeId)>
    {
        public required long TagId { get; init; }
        public required long DocumentNodeId { get; init; }


        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder);


        /// <summary>
        /// The DocEntryID column is read as DocumentNodeId, and the pair (TagId, DocumentNodeId)
        /// becomes the record key.
        /// </summary>
        private static TagRelatedDocumentNode Parser(DataReaderParserContext Context)
        {
            var TagId = Context.TryParseLong(@"TagID");
            var DocumentNodeId = Context.TryParseLong(@"DocEntryID");

            return new()
            {
                Id = (TagId, DocumentNodeId),

                TagId = TagId,
                DocumentNodeId = DocumentNodeId,
            };
        }

        public static IAsyncEnumerable<TagRelatedDocumentNode> ListForDocumentNodeAsync(
            string ConnectionString, DatabaseConnectionType ConnectionType, 
            long DocumentNodeId, CancellationToken Token = default)
        {
            // Filters on DocEntryID, the column that Parser reads into DocumentNodeId. The value
            // is a long, so it goes into the query text as plain digits.
            var Query = $@"SELECT * FROM [dbo].[tagdocentrylink] WHERE DocEntryID = {DocumentNodeId}";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType,
                Parser, Query, Token);
        }

        public static IAsyncEnumerable<TagRelatedDocumentNode> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var Query = $@"SELECT * FROM [dbo].[tagdocentrylink]";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType,
                Parser, Query, Token);
        }
    }
