/*
 * Streams the legacy table that links emails to matters, turning each row into an
 * EmailRelatedMatter record. ListAsync builds the SELECT from DataWindowSchema constants and
 * passes it with Parser to LegacyParser.ListAsync.
 */
using RecursiveDescent.Parsers.DataWindow;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// The key is the (EmailId, MatterId) pair; the query selects no separate identifier column.
/// </summary>
internal record EmailRelatedMatter
    : AuditRecord<(Guid EmailId, long MatterId)>
{
    public required Guid EmailId { get; init; }

    public required long MatterId { get; init; }

    #region Consumption

    static EmailRelatedMatter Parser(DataReaderParserContext Context)
    {
        // Both ids are read once into locals so the tuple Id and the separate EmailId and MatterId
        // properties always hold the same values.
        Guid email_id = Context.TryParseGuid(DataWindowSchema.EmailRelatedMatter.EmailId);
        long matter_id = Context.TryParseLong(DataWindowSchema.Matter.Id);

        return
            new()
            {
                Id = (email_id, matter_id),
                EmailId = email_id,
                MatterId = matter_id,
                Created_By_UserId = Context.Created_By(DataWindowSchema.Audit.Created_By),
                Updated_By_UserId = Context.Updated_By(DataWindowSchema.Audit.Updated_By),
                Created_At_Local = Context.Created_At(DataWindowSchema.Audit.Created_At),
                Updated_At_Local = Context.Updated_At(DataWindowSchema.Audit.Updated_At),
            };
    }

    public static IAsyncEnumerable<EmailRelatedMatter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The matter id is selected under the Matter.Id column name, the same name Parser reads it
        // by, so the two lists must stay in step.
        string SqlStatement =
            $"SELECT {string.Join(", ", [
                DataWindowSchema.EmailRelatedMatter.EmailId,
                DataWindowSchema.Matter.Id,
                DataWindowSchema.Audit.Created_By,
                DataWindowSchema.Audit.Updated_By,
                DataWindowSchema.Audit.Created_At,
                DataWindowSchema.Audit.Updated_At,
            ])} " +
            $"FROM {DataWindowSchema.EmailRelatedMatter.TableName}";

        return
            LegacyParser
                .ListAsync(
                    ConnectionString,
                    ConnectionType,
                    Parser,
                    SqlStatement,
                    Token
                );
    }
    #endregion
}
