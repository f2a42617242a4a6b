using System.Data.Common;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>
/// Represents a relationship between a task entry and a task entry category in the legacy RalteFen application.
/// </summary>
/// <remarks>
/// <para>
/// This record models a record from the legacy TODOTaskEntry table that links tasks to categories.
/// </para>
/// </remarks>
internal record TaskEntryCategoryRelatedTaskEntry : TagRelatedEntityBase
{
    /// <summary>
    /// The identity is the pair (tag, task), so two rows link the same task and category only when
    /// both ids match.
    /// </summary>
    private static TaskEntryCategoryRelatedTaskEntry Parser(DataReaderParserContext Context)
    {
        // Both ids are read before the record is built, so the same values fill the composite Id
        // and the separate TagId and RelatedToId properties.
        var Tag = Context.TryParseString("Tag_Id", true);
        var RelatedTo = Context.TryParseString("TaskEntry_Id", true);

        return new()
        {
            Id = (Tag, RelatedTo),
            TagId = Tag,
            RelatedToId = RelatedTo
        };
    }

    /// <summary>
    /// Asynchronously enumerates task entry category related task entry records from the specified database.
    /// </summary>
    /// <param name="ConnectionString">The database connection string.</param>
    /// <param name="ConnectionType">The type of database (Access, SQL Server, etc.).</param>
    /// <param name="Token">A cancellation token to signal when the operation should be canceled.</param>
    /// <returns>An async enumerable collection of <see cref="TaskEntryCategoryRelatedTaskEntry"/> records.</returns>
    /// <seealso cref="LegacyParser.ListAsync{TRecord}"/>
    public static IAsyncEnumerable<TaskEntryCategoryRelatedTaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The INNER JOIN drops tasks whose context id points to no category, and the IS NOT NULL
        // filter states the same rule for null ids. Each task therefore yields at most one link,
        // the one to the category its context id names.
        var Schema = """
            SELECT
                TODOTaskEntryCategory.ID AS Tag_Id,
                TODOTaskEntry.ID AS TaskEntry_Id
            FROM
                TODOTaskEntry INNER JOIN TODOTaskEntryCategory
                    ON TODOTaskEntry.TaskEntryContext_ID = TODOTaskEntryCategory.ID
            WHERE
                (TODOTaskEntry.TaskEntryContext_ID IS NOT NULL)
            """;

        // Distinct collapses repeated (tag, task) pairs, using the record's value equality, before
        // they reach the migration.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Schema, Token).Distinct();
    }
}
