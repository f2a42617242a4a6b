/*
 * Reads custom property values attached to matters, extending PropertyValueBase with the owning
 * MatterId. The property id, the untyped Value and one value field per type are read through
 * helper calls on the context. The list query PET_MatterProperty_Value_List and the private Parser
 * go to LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static PracticeEvolve.Constants;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record MatterPropertyValue : PropertyValueBase
{
    public required long MatterId { get; init; }

    static MatterPropertyValue Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(_Id),
        MatterId = Context.TryParseLong(_Matter_Id),
        PropertyId = Context.PropertyId(),
        Value = Context.PropertyValue(),
        StringValue = Context.StringValue(),
        DateTimeValue = Context.DateTimeValue(),
        BooleanValue = Context.BooleanValue(),
        DecimalValue = Context.DecimalValue(),
        LongValue = Context.LongValue(),

        UniqueId = Context.UniqueId(),
        Created_At = Context.CreatedOn(),
        Updated_At = Context.LastUpdatedOn(),
        Created_By_UserName = Context.CreatedBy(),
        Updated_By_UserName = Context.LastUpdatedBy(),
    };

    public static IAsyncEnumerable<MatterPropertyValue> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
        )
    {
        string Query = PET_MatterProperty_Value_List;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
