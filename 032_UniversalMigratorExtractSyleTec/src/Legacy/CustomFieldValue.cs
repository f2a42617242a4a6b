/*
 * Loads custom field values, one for each pair of field and entity. ListAsync selects from the
 * custom field value table, and LegacyParser calls Parser for each row.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

/// <summary>
/// Represents a CustomFieldValue in the legacy database.
/// </summary>
record CustomFieldValue : LegacyRecord<(long CustomField, long EntityId)>
{
    public required long EntityId { get; init; }

    public required string Value { get; init; }

    /// <summary>
    /// Parse a CustomFieldValue from a DataReader.
    /// </summary>
    protected static CustomFieldValue Parser(DataReaderParserContext Context)
    {
        // The key is a tuple of the custom field id and the entity id, so a record is identified
        // by that pair. The entity id column is read a second time to fill EntityId as a separate
        // property.
        return new()
        {
            Id = (CustomField: Context.TryParseLong(Sql.Fields.Customfield_Id), EntityId: Context.TryParseLong(Sql.Fields.Entity_Id)),
            EntityId = Context.TryParseLong(Sql.Fields.Entity_Id),
            Value = Context.TryParseString(Sql.Fields.Value, coalesce: true),
        };
    }

    public static IAsyncEnumerable<CustomFieldValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var query = Sql.Fields.Customfield_value.Select();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query: query, Token: Token);
    }
}
