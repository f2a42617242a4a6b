/*
 * Loads rows of the entity participant table as Party records. Each record ties a participant
 * LinkId to an entity and to a participant role. ListAsync selects every column and passes the
 * query to LegacyParser.ListAsync, which maps each row through Parser and streams the results.
 * Missing links are stored as nullable ids, so consumers must handle null for each of the three
 * references.
 */
using Parsing = UniversalMigrator.Storage.Legacy.ParsingExtensions;
using SafeParsing = System.Data.IDataReaderParserContextExtensionsSafe;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

/// <summary>
/// Data model of the EntityParticipant MSSQL table
/// </summary>
internal partial record Party : LegacyRecord<long>
{
    #region In database
    public required long? LinkId { get; init; }

    public required long? EntityLinkId { get; init; }

    public required long? EntityParticipantRoleLinkId { get; init; }
    #endregion

    #region Customizations
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
    #endregion

    #region Database connection parsing
    /// <summary>
    /// EntityLinkId and EntityParticipantRoleLinkId are both read with TryParseLong. They are then
    /// turned into nullable values by two different helpers, DefaultIsNull and ZeroOrLessIsNull, so
    /// the two columns are not normalized the same way.
    /// </summary>
    private static Party Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(FieldID),
        LinkId = Context.LinkId(FieldLinkId),
        EntityLinkId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, FieldEntityLinkId).DefaultIsNull(),
        EntityParticipantRoleLinkId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, FieldEntityParticipantRoleLinkId).ZeroOrLessIsNull(),
    };

    public static IAsyncEnumerable<Party> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Every row is returned without filtering, and Parser picks out the columns it needs by
        // name.
        const string Query = $"SELECT * FROM {TableName}";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
    #endregion
}
