/*
 * Reads client contact rows from a legacy database and turns each into an immutable record keyed
 * by a string Id. ListAsync takes the query from GetScript and passes it, with the connection
 * details and the private Parser, to LegacyParser.ListAsync, which uses Parser to build a record
 * from each row. The debugger display adds only FullName to what the base record already shows.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Collections.Immutable;
using System.Threading;

namespace UniversalMigrator.Extract.LawBase.Legacy
{
    #region ClientContact_Contact

    internal partial record ClientContact_Contact: LegacyRecord<string>
    {
        /// <summary>
        /// Each text field starts as an empty string, so a record built outside the parser still
        /// holds non-null values.
        /// </summary>
        public string FullName { get; init; } = string.Empty;
        public string Address_Line1 { get; init; } = string.Empty;
        public string Address_City { get; init; } = string.Empty;
        public string Address_Region { get; init; } = string.Empty;
        public string Address_PostalCode { get; init; } = string.Empty;
        public string Address_PoBox { get; init; } = string.Empty;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data
                    .Add(FullName);
        }

        private static ClientContact_Contact Parser(DataReaderParserContext Context)
        {
            // Every property is read from the column named after it through nameof, so renaming a
            // property also changes which column it is read from.
            return new ClientContact_Contact
            {
                Id = Context.TryParseString(nameof(Id), true),
                FullName = Context.TryParseString(nameof(FullName), true),
                Address_Line1 = Context.TryParseString(nameof(Address_Line1), true),
                Address_City = Context.TryParseString(nameof(Address_City), true),
                Address_Region = Context.TryParseString(nameof(Address_Region), true),
                Address_PostalCode = Context.TryParseString(nameof(Address_PostalCode), true),
                Address_PoBox = Context.TryParseString(nameof(Address_PoBox), true),
            };
        }
        /// <summary>
        /// Returns the sequence from LegacyParser.ListAsync directly, passing Token through
        /// unchanged.
        /// </summary>
        public static IAsyncEnumerable<ClientContact_Contact> ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            var Query = GetScript();

            return LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Parser,
                Query,
                Token);
        }
    }

    #endregion

}
