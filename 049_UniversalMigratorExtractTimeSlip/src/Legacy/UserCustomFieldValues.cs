/*
 * Lists User_CustomData rows as UserCustomFieldValues, taking id selection, value splitting and
 * the query from CustomFieldValues.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Legacy;

internal record UserCustomFieldValues : CustomFieldValues
{
    private static UserCustomFieldValues Parser(DataReaderParserContext Context)
    {
        var Instance = BaseParser(
            GetIdColumn(Context), Context
        );
        // Copies the base record's Id, Values and ValuesByName into this type, so the sequence
        // returned by ListAsync yields UserCustomFieldValues.
        return new UserCustomFieldValues
        {
            Id = Instance.Id,
            Values = Instance.Values,
            ValuesByName = Instance.ValuesByName
        };
    }

    public static IAsyncEnumerable<UserCustomFieldValues> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
        => ListInternalAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            "User_CustomData",
            Token
        );
}
