/*
 * Loads directory rows from the legacy database as SystemDirectory records keyed by a long Id,
 * with ListAsync pairing its query text and the private Parser through LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record SystemDirectory : LegacyRecord<long>
{
    public required long? BranchId { get; init; }

    public required string ReferenceCode { get; init; }

    public required string FullPath { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullPath);
    }

    private static SystemDirectory Parser(DataReaderParserContext Context)
    {
        // BranchId is read with plain TryParseLong and no DefaultIsNull, so a zero is not mapped
        // to null here as it is for Team.BranchId.
        return new()
        {
            Id = Context.TryParseLong(a.bo.aiw()),
            BranchId = Context.TryParseLong(a.bo.abu()),
            ReferenceCode = Context.TryParseString(a.bo.aix(), true),
            FullPath = Context.TryParseString(a.bo.aiy(), true),
        };
    }

    public static IAsyncEnumerable<SystemDirectory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = a.bo.aiz();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
