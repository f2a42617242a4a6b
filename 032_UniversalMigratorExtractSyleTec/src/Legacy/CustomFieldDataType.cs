/*
 * Loads the custom field data type lookup rows. ListAsync builds a select over the custom field
 * data type table and passes it, with Parser, to LegacyParser, which calls Parser for each row to
 * build a record.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

/// <summary>
/// Represents a CustomFieldDataType in the legacy database.
/// </summary>
record CustomFieldDataType : LookupTable
{
    /// <summary>
    /// The data type.
    /// </summary>
    public required CustomField_DataType Datatype { get; init; }

    /// <summary>
    /// Parse a CustomFieldDataType from a DataReader.
    /// </summary>
    protected static CustomFieldDataType Parser(DataReaderParserContext Context)
    {
        // The row id is read once and used both as the key and to derive Datatype, so the two
        // always agree.
        var id = Context.Id(Sql.Fields.Id);
        return new()
        {
            Id = id,
            Subject = Context.Description(Sql.Fields.Description),
            Datatype = CustomField_DataTypes.Parse(id),
        };
    }

    public static IAsyncEnumerable<CustomFieldDataType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var query = Sql.Fields.Customfield_datatype.Select();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query: query, Token: Token);
    }
}
