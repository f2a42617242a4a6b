/*
 * Reads practice-area rows from the legacy database into immutable PracticeArea records keyed by a
 * string Id and holding a name and a reference code. It follows the same path as the other legacy
 * records: TABLE supplies the select text, and Parser maps a row's columns to a record for
 * LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy
{
    internal partial record PracticeArea 
        : LegacyRecord<string>
    {
        /// <summary>
        /// These fields are readonly and set only through the init accessors, so a record never
        /// changes after Parser builds it; as record fields they also take part in value equality.
        /// </summary>
        private readonly string name;
        private readonly string referenceCode;

        public required string Name
        {
            get => name;
            init => name = value;
        }

        public required string ReferenceCode
        {
            get => referenceCode;
            init => referenceCode = value;
        }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.Name)
                ;
        }

        private static PracticeArea Parser(DataReaderParserContext Context)
        {
            return new PracticeArea
            {
                Id = Context.TryParseString(TABLE.COLUMN.ID, true),
                ReferenceCode = Context.TryParseString(TABLE.COLUMN.ID, true),
                Name = Context.TryParseString(TABLE.COLUMN.NAME, true)
            };
        }

        public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var commandText = TABLE.GetSelectCommand();

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
        }
    }
}
