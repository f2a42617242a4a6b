/*
 * Reads one chosen custom-field column from a chosen table and yields one record per row, holding
 * the contact id, the table and column names, and the value as text. ListAsync checks both names,
 * splices them into the query text, and passes a lambda that captures them to LegacyParser.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using UniversalMigrator;
#nullable enable
namespace UniversalMigrator.Extract.GoldMine.Legacy
{
    internal record ContactCustomFieldValue : UniversalMigrator.Storage.Legacy.LegacyRecord
    {
        public required string ContactId { get; init; }
        public required string Table { get; init; }
        public required string Column { get; init; }
        public required string Value { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The debugger shows the contact id as the id, the table and column as a namespace
            // prefix, and the value as data.
            return base.GetDebuggerDisplayBuilder(Builder).Id.AddExpression(ContactId, a.ak.pk()).Prefix.AddNamespace((IEnumerable<string>)new[] { Table, Column }).Data.Add(Value);
        }
        private static ContactCustomFieldValue Parser(DataReaderParserContext Context, string Table, string Column)
        {
            return new ContactCustomFieldValue()
            {
                ContactId = Context.ContactId(a.ak.mi()),
                Table = Table,
                Column = Column,
                Value = Context.TryParseString(a.ak.pl(), true),
            };
        }

        /// <summary>
        /// Accepts names made only of letters, digits and underscores. char.IsLetterOrDigit also
        /// accepts non-ASCII letters, so "Kunde_é" passes while "a-b" or "x y" fail.
        /// </summary>
        private static bool IsSafeIdentifier(string Name)
        {
            return string.IsNullOrEmpty(Name) || Name.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

        public static IAsyncEnumerable<ContactCustomFieldValue> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, string Table, string Column, System.Threading.CancellationToken Token = default)
        {
            // Names go into the SQL text, not into parameters, so "Notes;DROP" is rejected here
            // with an ArgumentException before any connection opens.
            if (!IsSafeIdentifier(Table) || !IsSafeIdentifier(Column))
            {
                throw new ArgumentException("Table and column names may only contain letters, digits and underscores.");
            }
            string query = $"{a.ak.pm()}{Column}{a.ak.pn()}{Table}{a.ak.po()}";
            // The lambda captures Table and Column so that every parsed row records where its
            // value came from.
            return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<ContactCustomFieldValue>(ConnectionString, ConnectionType, Context => Parser(Context, Table, Column), query, Token);
        }
    }
}
