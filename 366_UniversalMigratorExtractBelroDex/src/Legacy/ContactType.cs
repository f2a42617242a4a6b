/*
 * Streams the legacy ContactType table as records that hold the description text as Subject,
 * together with the ContactCategoryId. ListAsync passes a fixed SELECT and Parser to
 * LegacyParser.ListAsync, which builds one record per row.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelroDex.Legacy;

internal record ContactType : LegacyRecord<long>
{
    public required string Subject { get; init; }
    public required long ContactCategoryId { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }
    /// <summary>
    /// Subject is read with Description and the category id with TryParseLong, and both are found
    /// by property name. That is why the SELECT needs the Description AS Subject alias.
    /// </summary>
    private static ContactType Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.RecordId(IdColumn),
            Subject = Context.Description(nameof(Subject)),
            ContactCategoryId = Context.TryParseLong(nameof(ContactCategoryId)),
        };
    }
    public static IAsyncEnumerable<ContactType> ListAsync(string ConnectionString
        , DatabaseConnectionType ConnectionType
        , CancellationToken Token = default)
    {
        const string sql = //lang=sqlite
            """
            SELECT Description AS Subject
            , ContactCategoryId
            FROM ContactType
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
