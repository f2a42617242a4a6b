/*
 * Turns expense activity template rows into records keyed by a string id. ListAsync passes a
 * three-column list and Parser to LegacyParser.ListAsync, which yields one record per row. The
 * debugger display shows the template's type and description in addition to what the base shows.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Elite.Legacy;

internal record ExpenseActivityTemplate
: LegacyRecord<string>
{
    public required ExpenseActivityType Type { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Description { get; init; }

    /// <summary>
    /// Extends the base display by adding this.Type to its type part and Description to its data
    /// part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return
            base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(this.Type)
            .Data.Add(Description);
    }

    private static ExpenseActivityTemplate Parser(DataReaderParserContext Context)
    {
        // The id column is read once and used for both Id and ReferenceCode, so the two always
        // hold the same string in every record Parser builds.
        var id = Context.TryParseString(0, @default: true);
        return new()
        {
            Id = id,
            ReferenceCode = id,
            Type = Context.TryParseExpenseActivityType(1),
            Description = Context.TryParseString(2, @default: true)
        };
    }

    /// <summary>
    /// The list has no ReferenceCode column; that value comes from the id column at ordinal 0.
    /// </summary>
    public static IAsyncEnumerable<ExpenseActivityTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Schema =
            """
            [ExpenseActivityTemplateId],
            [Type],
            [Description]
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Schema, Token);
    }
}
