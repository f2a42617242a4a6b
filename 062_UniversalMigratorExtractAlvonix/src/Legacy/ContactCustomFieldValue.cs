/*
 * Reads every stored custom field value for contacts from client_zusatzfelder, producing one
 * record per row through the shared legacy reader.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy
{
    internal record ContactCustomFieldValue : CustomFieldValue
    {
        /// <summary>
        /// ParentEntityId comes from the row's id column, and CustomFieldId links the value to a
        /// definition's feld_id.
        /// </summary>
        static ContactCustomFieldValue Parser(DataReaderParserContext Context) => new()
        {
            CustomFieldId = Context.TryParseLong("CustomFieldId"),
            ParentEntityId = Context.TryParseLong("id"),
            Value = Context.TryParseString("value"),
        };

        public static IAsyncEnumerable<ContactCustomFieldValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // The search strings in the replace calls are line breaks and tabs typed directly
            // inside the raw string, so reformatting these lines changes what gets stripped from
            // inhalt.
            var sql = """
                select
                	id,
                	feld_id as CustomFieldId,
                	replace(replace(replace(inhalt, '
                	', ''), '	', ''), '
                	', '') as value
                from client_zusatzfelder
                """;

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
