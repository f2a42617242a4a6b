/*
 * Reads the link rows between documents and categories from a legacy database table, keyed by the
 * pair of identifiers. ListAsync gives the static Parser and the list-all command to
 * LegacyParser.ListAsync, which calls Parser per row. Parser reads each identifier once and uses
 * it for both the key and the matching property.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Schema;

namespace UniversalMigrator.Extract.Affinity.Legacy
{
    /// <summary>Associates a document with a category.</summary>
    [AssociateDatabaseTable(Name = __TableName)]
    internal partial record DocumentCategoryAssignment : LegacyRecord<(long, long)>
    {

        /// <summary>Identifier of the document.</summary>
        public required long Document_Id { get; init; }

        /// <summary>Identifier of the document category.</summary>
        public required long DocumentCategory_Id { get; init; }

        /// <inheritdoc />
        [Pure]
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The debugger shows the identifier pair, for example (12, 3) for document 12 in
            // category 3, as the Id part.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add((Document_Id, DocumentCategory_Id));
        }

        /// <summary>
        /// Called by LegacyParser for each row read by the list-all command.
        /// </summary>
        private static DocumentCategoryAssignment Parser(DataReaderParserContext Context)
        {
            // Each column is read once into a local, so the key and the two properties always hold
            // the same values.
            var Document_Id = Context.TryParseLong(__ColumnDocument_Id);
            var DocumentCategory_Id = Context.TryParseLong(__ColumnDocumentCategory_Id);

            return new()
            {
                Id = (Document_Id, DocumentCategory_Id),
                Document_Id = Document_Id,
                DocumentCategory_Id = DocumentCategory_Id,
            };
        }

        /// <summary>Enumerates asynchronously from the specified database.</summary>
        /// <param name="ConnectionString">Database connection string.</param>
        /// <param name="ConnectionType">Type of the database connection.</param>
        /// <param name="Token">Cancellation token for asynchronous operations.</param>
        public static IAsyncEnumerable<DocumentCategoryAssignment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The command constant is declared in the other part of this partial record.
            var Command = __CommandListAll;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
        }

        /// <inheritdoc />
        [Pure]
        public override string ToString()
        {
            // Produces "DocumentCategoryAssignment { Document_Id = 12, DocumentCategory_Id = 3 }",
            // with base members first when the base prints any.
            var Builder = new StringBuilder();

            Builder.Append($"{GetType().Name} {{");
            if (PrintMembers(Builder)) Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        /// <inheritdoc />
        [Pure]
        protected override bool PrintMembers(StringBuilder Builder)
        {
            // The comma is written only when the base printed members; returning true tells
            // ToString to add the space before the closing brace.
            if (base.PrintMembers(Builder)) Builder.Append($", ");
            Builder.Append($"Document_Id = ");
            Builder.Append(Document_Id.ToString());
            Builder.Append($", DocumentCategory_Id = ");
            Builder.Append(DocumentCategory_Id.ToString());
            return true;
        }

    }
}
