/*
 * Defines the legacy matter record and how it is read from a database. ListAsync pairs a command
 * text from a.bm with the private Parser and hands both, with the connection string, connection
 * type and token, to LegacyParser.ListAsync, which yields Matter records asynchronously. Parser
 * fills every required property from a DataReaderParserContext, reading each column under a name
 * supplied by a.bm.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

internal record Matter : LegacyRecord<long>
{
    public required long? OfficeId { get; init; }

    public required bool IsArchived { get; init; }

    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public required string Description { get; init; }

    public required long? ResponsibleUserId { get; init; }

    public required long ContactId { get; init; }

    public required long? MatterTypeId { get; init; }

    public required long? MatterStageId { get; init; }

    public required MatterSettingJson Settings { get; init; }

    public required DateTimeOffset? Created_At { get; init; }

    public required DateTimeOffset? Updated_At { get; init; }

    /// <summary>
    /// Filled through the context's Discarded_At helper, not a helper named after this property.
    /// </summary>
    public required DateTimeOffset? Deleted_At { get; init; }

    /// <summary>
    /// Adds ReferenceCode as data and Description as postfix to whatever the base record's display
    /// already holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode).Postfix.Add(Description);

    /// <summary>
    /// Office, responsible user, stage and type ids pass through DefaultIsNull with 0L, while
    /// ContactId keeps the plain parsed long, so it is never null.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context) => new Matter
    {
        Id = Context.Id(a.bm.akj()),
        OfficeId = Context.TryParseLong(a.bm.ayy()).DefaultIsNull(0L),
        IsArchived = Context.TryParseBool(a.bm.ayz()),
        ReferenceCode = Context.TryParseString(a.bm.aza(), true),
        Subject = Context.Title(a.bm.akw()),
        Description = Context.Description(a.bm.alb()),
        ResponsibleUserId = Context.TryParseLong(a.bm.azb()).DefaultIsNull(0L),
        ContactId = Context.TryParseLong(a.bm.alf()),
        MatterStageId = Context.TryParseLong(a.bm.azc()).DefaultIsNull(0L),
        MatterTypeId = Context.TryParseLong(a.bm.azd()).DefaultIsNull(0L),
        Settings = Context.Settings<MatterSettingJson>(a.bm.avg()),
        Created_At = Context.Created_At(a.bm.akn()),
        Updated_At = Context.Updated_At(a.bm.ako()),
        Deleted_At = Context.Discarded_At(a.bm.ame())
    };

    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var CommandText = a.bm.aze();
        // The sequence is returned as LegacyParser builds it, and Token is passed on unchanged.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
}
