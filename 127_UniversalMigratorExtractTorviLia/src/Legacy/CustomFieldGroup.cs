/*
 * Loads the rows of the customFieldGroup table in a given schema as CustomFieldGroup records.
 * ListAsync builds the query from the base SELECT and ORDER_BY_Id text, passes it with Parser to
 * LegacyParser.ListAsync, and returns its async sequence.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Legacy
{
    internal record CustomFieldGroup : LegacyRecord<string>
    {
        public required string Subject { get; init; }
        /// <summary>
        /// Held as a whole number, unlike the double DisplayOrder of
        /// CustomFieldDefinitionAssignment.
        /// </summary>
        public required long DisplayOrder { get; init; }
        public required string Created_By_UserName { get; init; }
        public required string Updated_By_UserName { get; init; }
        /// <summary>
        /// Both dates are nullable and come from ParseDateInt, so a record can hold neither, either
        /// or both.
        /// </summary>
        public required DateOnly? Created_At { get; init; }
        public required DateOnly? Updated_At { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(Subject);

        static CustomFieldGroup Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TryParseString(nameof(Id), TrimResult: true),
                Subject = Context.TryParseString(nameof(Subject), TrimResult: true),
                DisplayOrder = Context.TryParseLong(nameof(DisplayOrder)),
                Created_By_UserName = Context.TryParseString(nameof(Created_By_UserName), TrimResult: true),
                Updated_By_UserName = Context.TryParseString(nameof(Updated_By_UserName), TrimResult: true),
                Created_At = Context.ParseDateInt(nameof(Created_At)),
                Updated_At = Context.ParseDateInt(nameof(Updated_At))
            };
        public static IAsyncEnumerable<CustomFieldGroup> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
        {
            var m_Sql = SELECT + $"{Schema}.customFieldGroup" + ORDER_BY_Id;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, m_Sql, Token);
        }
    }
}
