/*
 * Reads transaction types, keyed by a string id, as TransactionType records. ListAsync sends the
 * TransactionType_List query and the private Parser to LegacyParser.ListAsync, and Parser fills
 * the id, description and last-modified time from one row.
 */
namespace UniversalMigrator.Extract.AderantExpert.Legacy;

using System.Threading;
using System.Collections.Generic;
using System;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record TransactionType : LegacyRecord<string>
{
    public required string Description { get; init; }

    public required DateTime? Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Description);
    }

    /// <summary>
    /// The new modifier hides an inherited Parser member, and this version is the delegate that
    /// ListAsync supplies.
    /// </summary>
    private static new TransactionType Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseString(IncomingColumnNames.cost_TransType_Id, DiscardEmpty: true),
            Description = Context.TryParseString(IncomingColumnNames.cost_TransType_Desc, DiscardEmpty: true),
            Updated_At = Context.Last_Modified(IncomingColumnNames.cost_TransType_Last_Modified),
        };
    }

    public static IAsyncEnumerable<TransactionType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var CommandText = IncomingQueries.TransactionType_List;

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            CommandText,
            Token);
    }
}
