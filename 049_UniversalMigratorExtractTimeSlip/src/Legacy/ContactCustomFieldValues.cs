/*
 * Lists the rows of Contact_CustomData as ContactCustomFieldValues. Id selection, value splitting
 * and the query are all delegated to CustomFieldValues, with this type naming the table.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Legacy;

internal record ContactCustomFieldValues : CustomFieldValues
{
    private static ContactCustomFieldValues Parser(DataReaderParserContext Context)
    {
        var Instance = BaseParser(
            GetIdColumn(Context), Context
        );
        // The base result is rebuilt as a ContactCustomFieldValues because the generic list call
        // requires the parser to return the derived type.
        return new ContactCustomFieldValues
        {
            Id = Instance.Id,
            Values = Instance.Values,
            ValuesByName = Instance.ValuesByName
        };
    }

    public static IAsyncEnumerable<ContactCustomFieldValues> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
        => ListInternalAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            "Contact_CustomData",
            Token
        );
}
