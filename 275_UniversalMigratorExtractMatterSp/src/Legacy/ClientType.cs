/*
 * Streams client-type rows from CLIENT_TYPE.BROWSE as ClientType records. ListAsync hands its
 * query and the private Parser to LegacyParser.ListAsync, which applies Parser to each row.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record class ClientType : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }
    public required bool IsActive { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);
    }

    private static ClientType Parser(DataReaderParserContext Context)
    {
        // CT_CODE fills both Id and ReferenceCode, so the code is the record's key as well as its
        // reference.
        return new()
        {
            Id = Context.TryParseString("CT_CODE", true),
            ReferenceCode = Context.TryParseString("CT_CODE", true),
            IsActive = Context.TryParseBool("CT_ISACTIVE"),
        };
    }

    /// <summary>
    /// Lists client types.
    /// </summary>
    public static IAsyncEnumerable<ClientType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Column names selected here are the ones Parser reads, so a rename on either side must be
        // matched on the other.
        var Query = $@"
select 
    CT_CODE,
    CT_ISACTIVE
from
    CLIENT_TYPE.BROWSE(NOLOCK)";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
