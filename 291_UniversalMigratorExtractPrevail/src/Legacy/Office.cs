/*
 * Reads office rows from the legacy database into immutable Office records, each holding a name, a
 * URL and optional creation and update times. ListAsync takes the select text from TABLE and hands
 * it, together with Parser, to LegacyParser.ListAsync. Parser is the step that turns one row's
 * columns into one record.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy
{
    internal partial record Office : LegacyRecord<string>
    {
        private readonly string name;
        private readonly string url;
        /// <summary>
        /// Nullable, so an office row can carry no creation or update time; Parser fills both from
        /// their matching columns.
        /// </summary>
        private readonly DateTime? createdAt;
        private readonly DateTime? updatedAt;

        public required string Name
        {
            get => name;
            init => name = value;
        }

        public required string URL
        {
            get => url;
            init => url = value;
        }

        public required DateTime? Created_At
        {
            get => createdAt;
            init => createdAt = value;
        }

        public required DateTime? Updated_At
        {
            get => updatedAt;
            init => updatedAt = value;
        }

        /// <summary>
        /// Adds Name to the Data part of the display that the base builder produces.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.Name)
                ;
        }

        /// <summary>
        /// Each required property must be set in this initializer or the code does not compile, so
        /// a new column property needs a line here too.
        /// </summary>
        private static Office Parser(DataReaderParserContext Context)
        {
            return new Office
            {
                Id = Context.TryParseString(TABLE.COLUMN.ID, true),
                Name = Context.TryParseString(TABLE.COLUMN.NAME, true),
                URL = Context.TryParseString(TABLE.COLUMN.URL, true),
                Created_At = Context.TryParseDateTime(TABLE.COLUMN.CREATED_AT).OldIsNull(default),
                Updated_At = Context.TryParseDateTime(TABLE.COLUMN.UPDATED_AT).OldIsNull(default)
            };
        }

        /// <summary>
        /// The token defaults to none, so a caller that passes nothing cannot cancel the listing.
        /// </summary>
        public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var commandText = TABLE.GetSelectCommand();

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
        }
    }
}
