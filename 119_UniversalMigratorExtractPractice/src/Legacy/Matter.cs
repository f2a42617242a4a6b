/*
 * Reads matter rows into Matter records through LegacyParser.ListAsync, which receives the
 * PET_Matter_List query and the private Parser as the per-row mapper. Parser reads the plain
 * columns by name from PracticeEvolve.Constants. The deletion flag, external id and audit fields
 * come from helper calls on the context, not from named columns.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static PracticeEvolve.Constants;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record Matter : AuditRecord<long>
{
    public required long ClientId { get; init; }
    public required MatterStatus Status { get; init; }
    public required bool IsDeleted { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    public required string Description { get; init; }
    public required string ClientReference { get; init; }
    public required string ExternalId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            .Status.Add(Status);
    }

    /// <summary>
    /// All required members have to be assigned here, so adding one to the record also means adding
    /// a read to this initializer.
    /// </summary>
    static Matter Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(_Id),

        ClientId = Context.TryParseLong(_Client_Id),
        ReferenceCode = Context.TryParseString(_ReferenceCode),
        ClientReference = Context.TryParseString(_ClientReference),
        Status = MatterStatuses.Parse(Context.TryParseLong(_MatterStatus)),
        Subject = Context.TryParseString(_Subject),
        Description = Context.TryParseString(_MatterDescription),

        IsDeleted = Context.IsDeleted(),
        ExternalId = Context.ExternalId(),
        UniqueId = Context.UniqueId(),
        Created_At = Context.CreatedOn(),
        Updated_At = Context.LastUpdatedOn(),
        Created_By_UserName = Context.CreatedBy(),
        Updated_By_UserName = Context.LastUpdatedBy(),
    };

    public static IAsyncEnumerable<Matter> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
        )
    {
        string Query = PET_Matter_List;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
