/*
 * Reads custom field definitions for contacts from the zusatzfelder table, keeping only rows whose
 * bool_alle_kunden flag is 0.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy
{
    internal record ContactCustomFieldDefinition : CustomFieldDefinition
    {
        /// <summary>
        /// Delegates row parsing to CustomFieldDefinition.ParserBase, naming CustomFieldId as the
        /// id column, then copies each of its properties into the derived record type.
        /// </summary>
        protected static ContactCustomFieldDefinition Parser(DataReaderParserContext Context)
        {
            var value = CustomFieldDefinition.ParserBase(Context, "CustomFieldId");

            return new()
            {
                Id = value.Id,
                CustomFieldTypeId = value.CustomFieldTypeId,
                DisplayName = value.DisplayName,
                MergeField = value.MergeField,
                Options = value.Options,
                Sort = value.Sort,
            };
        }

        public static IAsyncEnumerable<ContactCustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // MergeField is the name with spaces removed and slashes turned into underscores. For
            // example, 'Due / Date' becomes 'Due/Date' and then 'Due_Date'.
            var sql = """
                SELECT
                    feld_id AS CustomFieldId, /* Can't put Id to this spot due to the fake one being used below */
                    feldname AS DisplayName,
                    replace(replace(feldname, ' ', ''), '/', '_') AS MergeField
                FROM
                    zusatzfelder
                WHERE
                    bool_alle_kunden = 0;
                """;

            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
