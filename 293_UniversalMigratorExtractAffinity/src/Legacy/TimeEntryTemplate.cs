/*
 * Turns each legacy time entry template row into an immutable record keyed by a string id instead
 * of a number. Parser maps four columns and reads the billable flag with TryParseBoolYN. ListAsync
 * streams the parsed templates from LegacyParser.ListAsync using a fixed query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

/// <summary>
/// A time entry template read from the legacy database.
/// </summary>
record TimeEntryTemplate : LegacyRecord<String>,
    IEquatable<TimeEntryTemplate>
{
    required public String Description { get; init; } = null!;

    required public Boolean IsBillable { get; init; } = default!;

    required public Int64 CategoryType_Id { get; init; } = default!;

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
    }

    /// <summary>
    /// Parses a <see cref="IDataReader" /> to a new <see cref="TimeEntryTemplate" />.
    /// </summary>
    static TimeEntryTemplate Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseString(ColumnNames.Legacy.Id, true)!,
            Description = Context.TryParseString(ColumnNames.Legacy.Description, true)!,
            IsBillable = Context.TryParseBoolYN(ColumnNames.Legacy.Time_Entry_Template.IsBillable),
            CategoryType_Id = Context.TryParseLong(ColumnNames.Legacy.Time_Entry_Template.CategoryType_Id)
        };
    }

    /// <inheritdoc cref="LegacyParser.ListAsync{LegacyRecordT}" />
    public new static async IAsyncEnumerable<TimeEntryTemplate> ListAsync(String ConnectionString,
        DatabaseConnectionType ConnectionType, [EnumeratorCancellation] CancellationToken Token = default)
    {
        const string Query = Queries.Legacy.TimeEntryTemplate;

        // Templates are yielded one at a time as they are parsed, and cancellation reaches the
        // loop through the EnumeratorCancellation token.
        await foreach (var Template in LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query,
                           Token))
            yield return Template;
    }
}
