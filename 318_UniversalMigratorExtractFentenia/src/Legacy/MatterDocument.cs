/*
 * Reads legacy document rows that belong to matters. ListAsync passes the query from
 * Strings.ID.fentenia_document_all and the private Parser to __CustomParser.ListAsync and returns
 * its async sequence. Each record links a document to its Matter through MatterId and to another
 * document through ParentDocumentId.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    internal record MatterDocument : LegacyRecord<long>
    {
        /// <summary>
        /// Fentenia-generated document identifier.
        /// </summary>
        /// <seealso cref="Strings.ID.fentenia_document_document_id"/>
        public required long DocumentId { get; init; }

        /// <summary>
        /// The parent <see cref="Legacy.Matter"/> identifier.
        /// </summary>
        /// <seealso cref="Strings.ID.fentenia_document_matter_id"/>
        public required long MatterId { get; init; }

        /// <summary>
        /// The identifier of the parent <see cref="Legacy.MatterDocument"/>.
        /// </summary>
        /// <seealso cref="Strings.ID.fentenia_document_parent_document_id"/>
        public required long? ParentDocumentId { get; init; }

        /// <summary>
        /// Overridden but adds nothing to the base display.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

        /// <summary>
        /// MatterId is read with FileId rather than TryParseLong. ParentDocumentId goes through
        /// DefaultIsNull(0), so consumers test it for null rather than for zero.
        /// </summary>
        private static MatterDocument Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.Id(Strings.ID.fentenia_matter_file),
            MatterId = Context.FileId(Strings.ID.fentenia_document_matter_id),
            DocumentId = Context.TryParseLong(Strings.ID.fentenia_document_document_id),
            ParentDocumentId = Context.TryParseLong(Strings.ID.fentenia_document_parent_document_id).DefaultIsNull(0),
        };

        /// <summary>
        /// Same pattern as Matter.ListAsync: the sequence is returned unawaited, and Token passes
        /// through.
        /// </summary>
        public static IAsyncEnumerable<MatterDocument> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            string commandText = Strings.ID.fentenia_document_all;
            return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
        }
    }
}
