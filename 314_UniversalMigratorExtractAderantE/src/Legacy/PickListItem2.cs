/*
 * Reads a second level of pick-list item rows into PickListItem2 records. ListAsync passes the SQL
 * text from Keys.PickListItem2 and the private Parser to LegacyParser, and Parser builds each
 * record from a DataReaderParserContext. Instead of a PickList_Id, each row carries the value of
 * the PickListItem1_ID column. The debugger display shows Subject and Id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record PickListItem2 : LegacyRecord<long>
{
    /// <summary>
    /// Filled from the PickListItem1_ID column as a non-nullable long, unlike the nullable audit
    /// fields.
    /// </summary>
    public required long PickListItem1_Id { get; init; }

    public required bool IsActive { get; init; }

    public required string? ReferenceCode { get; init; }

    public required string? Subject { get; init; }

    public required DateTime? Created_At { get; init; }

    public required long? Created_By { get; init; }

    public required DateTime? Updated_At { get; init; }

    public required long? Updated_By { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Data.AddExpression(Id, "GetDisplayValue_Integer");

    /// <summary>
    /// All eight required properties declared here are set in this initializer. Subject is read
    /// with Description and the audit fields with the Created and Last_Modified helpers, rather
    /// than plain TryParse calls.
    /// </summary>
    private static PickListItem2 Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(Keys.PickListItem2.PickListItem2_ID),
        PickListItem1_Id = Context.TryParseLong(Keys.PickListItem2.PickListItem1_ID),
        IsActive = Context.IsNotInactive(Keys.PickListItem2.IsActive),
        ReferenceCode = Context.TryParseString(Keys.PickListItem2.ReferenceCode, true),
        Subject = Context.Description(Keys.PickListItem2.Subject),
        Created_At = Context.Created(Keys.PickListItem2.Created_At),
        Created_By = Context.Created_By(Keys.PickListItem2.Created_By),
        Updated_At = Context.Last_Modified(Keys.PickListItem2.Updated_At),
        Updated_By = Context.Last_Modified_By(Keys.PickListItem2.Updated_By)
    };

    /// <summary>
    /// Returns LegacyParser's sequence directly, so any iteration and cancellation through Token
    /// happen there.
    /// </summary>
    public static IAsyncEnumerable<PickListItem2> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SQLQuery = Keys.PickListItem2.SQLQuery;
        return LegacyParser.ListAsync<PickListItem2>(ConnectionString, ConnectionType, Parser, SQLQuery, Token);
    }
}
