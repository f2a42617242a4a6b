using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

record MatterAssociatedUser : LegacyRecord<long>
{
    /// <summary>
    /// Status of the matter (active or closed)
    /// </summary>
    public required RecordStatus Status { get; init; }

    /// <summary>
    /// The type of association
    /// </summary>
    public required MatterAssociatedUserType Type { get; init; }

    /// <summary>
    /// The matter with which the user is associated
    /// </summary>
    public required long MatterId { get; init; }

    /// <summary>
    /// The ID of the user associated with the matter
    /// </summary>
    public required long UserId { get; init; }

    /// <summary>
    /// The percent of the fees earned by time recorded for the matter which 
    /// should be allocated to the association
    /// </summary>
    public required decimal Percent { get; init; }


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// This builds one association from the current reader row. MatterId and UserId are kept as
    /// read, so 0 is not treated as null here, unlike the user references on Matter.
    /// </summary>
    static MatterAssociatedUser Parser(DataReaderParserContext Context)
    {
        // Only raw codes 2 and 3 are recognised. Any other value, including 0, becomes Unknown and
        // is kept rather than rejected, so later steps must filter out or handle Unknown
        // associations.
        var matterAssociatedType =
            Context.TryParseLong(Resources.MatterAssociatedUser_MatterAssociatedUser_Type) switch
            {
                2 => MatterAssociatedUserType.Originator,
                3 => MatterAssociatedUserType.FeeEarner,
                _ => MatterAssociatedUserType.Unknown,
            };
        return new()
        {
            Id = Context.TryParseLong(Resources.MatterAssociatedUser_Id),
            Status = PcLawParser.TryParseRecordStatus(Context, Resources.MatterAssociatedUser_Status),
            Type = matterAssociatedType!,
            MatterId = Context.TryParseLong(Resources.Matter_Id),
            UserId = Context.TryParseLong(Resources.UserLogin_Id),
            Percent = Context.TryParseDecimal(Resources.MatterAssociatedUser_Matter_Percent)
        };
    }

    /// <summary>
    /// This streams associations using the same lazy, cancellable read as Matter.ListAsync.
    /// </summary>
    public static IAsyncEnumerable<MatterAssociatedUser> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var CommandText = Resources.MatterAssociatedUser_ListAsyncCommand;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }
}
