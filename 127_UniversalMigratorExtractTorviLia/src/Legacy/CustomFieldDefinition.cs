/*
 * Loads the rows of the customFieldDefinition table in a given schema as CustomFieldDefinition
 * records. It builds the query from the base SELECT and ORDER_BY_Id text and passes it, with the
 * Parser method, to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Legacy
{
    internal record CustomFieldDefinition : LegacyRecord<string>
    {
        public required string Subject { get; init; }
        public required bool IsActive { get; init; }
        public required bool IsRequired { get; init; }
        /// <summary>
        /// Shows Subject after the base debugger data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(Subject);

        /// <summary>
        /// Columns are named after the properties through nameof. Both flags are read with
        /// TryParseBoolYN, and Id and Subject are trimmed.
        /// </summary>
        static CustomFieldDefinition Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TryParseString(nameof(Id), TrimResult: true),
                Subject = Context.TryParseString(nameof(Subject), TrimResult: true),
                IsActive = Context.TryParseBoolYN(nameof(IsActive)),
                IsRequired = Context.TryParseBoolYN(nameof(IsRequired))
            };
        public static IAsyncEnumerable<CustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
        {
            var m_Sql = SELECT + $"{Schema}.customFieldDefinition" + ORDER_BY_Id;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, m_Sql, Token);
        }
    }
}
