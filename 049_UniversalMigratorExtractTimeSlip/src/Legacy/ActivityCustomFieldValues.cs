/*
 * Reads every row of the Activity_CustomData table as ActivityCustomFieldValues. The shared column
 * handling and query come from CustomFieldValues; this type only supplies the table name and a
 * parser returning its own record type.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Legacy;

internal record ActivityCustomFieldValues : CustomFieldValues
{
    private static ActivityCustomFieldValues Parser(DataReaderParserContext Context)
    {
        var Instance = BaseParser(
            GetIdColumn(Context), Context
        );
        // BaseParser returns a plain CustomFieldValues, so its fields are copied into a new
        // derived record to match the element type that ListAsync yields.
        return new ActivityCustomFieldValues
        {
            Id = Instance.Id,
            Values = Instance.Values,
            ValuesByName = Instance.ValuesByName
        };
    }

    public static IAsyncEnumerable<ActivityCustomFieldValues> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
        => ListInternalAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            "Activity_CustomData",
            Token
        );
}
