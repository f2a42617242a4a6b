/*
 * Loads the gender lookup rows. ListAsync selects from the gender table, and LegacyParser calls
 * Parser for each row, which takes the id and stores the description column as Subject.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

/// <summary>
/// Represents a Gender in the legacy database.
/// </summary>
record Gender : LookupTable
{
    /// <summary>
    /// Parse a Gender from a DataReader.
    /// </summary>
    protected static Gender Parser(DataReaderParserContext Context)
    {
        // Unlike CustomFieldDataType, no typed value is derived from the id, so the record holds
        // only Id and Subject.
        return new()
        {
            Id = Context.Id(Sql.Fields.Id),
            Subject = Context.Description(Sql.Fields.Description),
        };
    }

    public static IAsyncEnumerable<Gender> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var query = Sql.Fields.Gender.Select();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query: query, Token: Token);
    }
}
