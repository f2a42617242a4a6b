/*
 * Reads document category rows from a legacy database table into records keyed by a long
 * identifier. ListAsync gives the static Parser and the list-all command to
 * LegacyParser.ListAsync, which calls Parser once for each row read. The other members only format
 * a record for text output or the debugger.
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
    /// <summary>Category to which documents may be assigned.</summary>
    [AssociateDatabaseTable(Name = __TableName)]
    internal partial record DocumentCategory : LegacyRecord<long>
    {

        /// <summary>Display name of the category.</summary>
        public required string Subject { get; init; }

        /// <inheritdoc />
        [Pure]
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds the category name to the debugger display after the base contribution.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Subject);
        }

        /// <summary>
        /// The Id comes from the category identifier column; the subject uses the same string
        /// parser and flag as the other legacy records.
        /// </summary>
        private static DocumentCategory Parser(DataReaderParserContext Context)
        {
            return new()
            {
                Id = Context.TryParseLong(__ColumnDocumentCategory_Id),
                Subject = Context.TryParseString(__ColumnSubject, true),
            };
        }

        /// <summary>Enumerates asynchronously from the specified database.</summary>
        /// <param name="ConnectionString">Database connection string.</param>
        /// <param name="ConnectionType">Type of the database connection.</param>
        /// <param name="Token">Cancellation token for asynchronous operations.</param>
        public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The command and table name come from the other part of this partial record.
            var Command = __CommandListAll;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
        }

        /// <inheritdoc />
        [Pure]
        public override string ToString()
        {
            // Builds text such as "DocumentCategory { Subject = X }", with base members first when
            // the base prints any.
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
            // The comma appears only after base output; returning true makes ToString add a space
            // before the closing brace.
            if (base.PrintMembers(Builder)) Builder.Append($", ");
            Builder.Append($"Subject = ");
            Builder.Append(Subject);
            return true;
        }

    }
}
