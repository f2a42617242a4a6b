/*
 * Reads the legacy address-type lookup table as ContactAddressType records. Each record is keyed
 * by its "AddrT_Id" string and has a subject and an update time. ListAsync passes a plain select
 * and the private Parser to LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record ContactAddressType : LegacyRecord<String>
{
    public required string? Subject { get; init; }
    public required DateTime? Updated_At { get; init; }

    /// <summary>
    /// The debugger display appends Subject to the base display, so types are identified by their
    /// description.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).
               Data.Add(Subject);

    private static ContactAddressType Parser(DataReaderParserContext Context)
        => new()
           {
               Id = Context.TryParseString("AddrT_Id", true),
               Subject = Context.TryParseString("Subject", true),
               Updated_At = Context.Last_Modified("Pr2"),
           };

    public static IAsyncEnumerable<ContactAddressType> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query has no ordering, so callers must not rely on the order of the results.
        var SQL = $"select * from Address_Type";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
