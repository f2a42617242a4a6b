/*
 * Reads pick-list item rows from a legacy database into immutable PickListItem1 records. ListAsync
 * takes the SQL text from Keys.PickListItem1 and passes it, with the private Parser, to
 * LegacyParser. LegacyParser calls Parser with a DataReaderParserContext to build each record.
 * Parser reads every column through a key in Keys.PickListItem1, and the debugger display adds
 * Subject and Id to the base display.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record PickListItem1 : LegacyRecord<long>
{
    public required long PickList_Id { get; init; }

    public required bool IsActive { get; init; }

    public required string? ReferenceCode { get; init; }

    public required string? Subject { get; init; }

    public required DateTime? Created_At { get; init; }

    public required long? Created_By { get; init; }

    public required DateTime? Updated_At { get; init; }

    public required long? Updated_By { get; init; }

    /// <summary>
    /// Subject is added first, then Id is added as an expression through "GetDisplayValue_Integer",
    /// so Subject comes before the Id expression.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Data.AddExpression(Id, "GetDisplayValue_Integer");

    /// <summary>
    /// Every required property must be set in this initializer or the code won't compile, so adding
    /// a required property means adding a matching column read here.
    /// </summary>
    private static PickListItem1 Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(Keys.PickListItem1.PickListItem1_ID),
        PickList_Id = Context.TryParseLong(Keys.PickListItem1.PickList_ID),
        IsActive = Context.IsNotInactive(Keys.PickListItem1.IsActive),
        ReferenceCode = Context.TryParseString(Keys.PickListItem1.ReferenceCode, true),
        Subject = Context.Description(Keys.PickListItem1.Subject),
        Created_At = Context.Created(Keys.PickListItem1.Created_At),
        Created_By = Context.Created_By(Keys.PickListItem1.Created_By),
        Updated_At = Context.Last_Modified(Keys.PickListItem1.Updated_At),
        Updated_By = Context.Last_Modified_By(Keys.PickListItem1.Updated_By)
    };

    /// <summary>
    /// Has no awaits of its own: it returns the sequence LegacyParser gives back and passes Token
    /// on for cancellation.
    /// </summary>
    public static IAsyncEnumerable<PickListItem1> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SQLQuery = Keys.PickListItem1.SQLQuery;
        return LegacyParser.ListAsync<PickListItem1>(ConnectionString, ConnectionType, Parser, SQLQuery, Token);
    }
}
