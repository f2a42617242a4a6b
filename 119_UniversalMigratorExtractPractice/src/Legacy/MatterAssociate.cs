/*
 * Loads matter-associate rows, each linking an entity to a matter with a participant type, through
 * LegacyParser.ListAsync using the PET_MatterAssociate_List query and the private Parser. Its
 * debugger display adds nothing to the base AuditRecord display.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static PracticeEvolve.Constants;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record MatterAssociate : AuditRecord<long>
{
    public required long EntityId { get; init; }
    public required long MatterId { get; init; }
    public required long? ParticipantTypeId { get; init; }
    public required string ParticipantType { get; init; }
    public required string Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    static MatterAssociate Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(_Id),
        EntityId = Context.TryParseLong(_Entity_Id),
        MatterId = Context.TryParseLong(_Matter_Id),
        ParticipantTypeId = Context.TryParseLong(_Type_Id).ZeroIsNull(),
        ParticipantType = Context.TryParseString(_Type),
        Description = Context.TryParseString(_Subject),
        UniqueId = Context.UniqueId(),
        Created_At = Context.CreatedOn(),
        Updated_At = Context.LastUpdatedOn(),
        Created_By_UserName = Context.CreatedBy(),
        Updated_By_UserName = Context.LastUpdatedBy(),
    };

    public static IAsyncEnumerable<MatterAssociate> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
        )
    {
        string Query = PET_MatterAssociate_List;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
