/*
 * Loads the rows of the cliccntc table in a given schema as immutable ContactVendor records.
 * ListAsync puts the base type's SELECT and ORDER_BY_Id text around the schema-qualified table
 * name. It passes that query, the connection details and the Parser method to
 * LegacyParser.ListAsync and returns its async sequence.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Legacy
{
    internal record ContactVendor : LegacyRecord<string>
    {
        public required string Full_Name { get; init; }
        public required DateOnly? Created_At { get; init; }
        public required bool Custom_Contact_Is1099 { get; init; }
        public required string Custom_Contact_SSN { get; init; }
        /// <summary>
        /// Adds Full_Name after the base record's debugger data.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(Full_Name);

        /// <summary>
        /// Each column is looked up by the property's own name through nameof, so renaming a
        /// property also changes the column it reads. The string columns are trimmed.
        /// </summary>
        static ContactVendor Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TryParseString(nameof(Id), TrimResult: true),
                Full_Name = Context.TryParseString(nameof(Full_Name), TrimResult: true),
                Created_At = Context.ParseDateInt(nameof(Created_At)),
                Custom_Contact_Is1099 = Context.TryParseBoolYN(nameof(Custom_Contact_Is1099)),
                Custom_Contact_SSN = Context.TryParseString(nameof(Custom_Contact_SSN), TrimResult: true)
            };
        public static IAsyncEnumerable<ContactVendor> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
        {
            var m_Sql = SELECT + $"{Schema}.cliccntc" + ORDER_BY_Id;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, m_Sql, Token);
        }
    }
}
