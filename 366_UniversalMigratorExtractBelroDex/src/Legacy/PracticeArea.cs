/*
 * Reads practice-area lookup rows from the legacy database into immutable records with an Id and a
 * Subject, in the same way as the contact-role lookup. ListAsync pairs the schema's practice-area
 * list query with Parser and leaves the reading to LegacyParser.ListAsync.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

/// <summary>
/// Class PracticeArea
/// </summary>
internal record PracticeArea
    : LegacyRecord<long>
{

    /// <summary>
    /// Gets or sets the subject.
    /// </summary>
    /// <value>The subject.</value>
    public required string Subject { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

    /// <summary>
    /// Maps one row: Id comes from the practice-area id column and Subject from the description
    /// column.
    /// </summary>
    static PracticeArea Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.RecordId(BelroDexSchema.LMM_DT_PRACTICEAREA_COLUMN_PRACTICEAREAID_NAME),
            Subject = Context.Description(BelroDexSchema.LMM_DT_PRACTICEAREA_COLUMN_DESCRIPTION_NAME),
        };

    public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var sql = BelroDexSchema.BELRODEX_PRACTICE_AREAS_TABLE_LIST;
        return LegacyParser.ListAsync<PracticeArea>(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
