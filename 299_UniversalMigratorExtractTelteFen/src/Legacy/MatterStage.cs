/*
 * Maps each row of tblMatterStatus to an immutable MatterStage record. ListAsync passes the SELECT
 * text and the Parser delegate to LegacyParser.ListAsync, and Parser reads each row's columns by
 * position, so the SELECT column order and Parser's ordinals must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;
#nullable enable
internal record MatterStage : LegacyBase
{
    public required String ReferenceCode {get;init;}
    public required String Description {get;init;}
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(new[]{ReferenceCode, Description});
    }
    /// <summary>
    /// Ordinals follow the SELECT list: 0 is kMatterStatusID, 1 and 2 the reference code and
    /// description, and 3 to 6 the create and update user IDs and timestamps.
    /// </summary>
    private static MatterStage Parser(System.Data.DataReaderParserContext Context) => new MatterStage
    {
        Id = (Int64)Context.TryParseLong(0),
        ReferenceCode=(String)Context.TryParseString(1,true),
        Description=(String)Context.TryParseString(2,true),
        Created_ById=(Int64?)Context.TryParseLong(3),
        Created_At=(DateTime?)Context.TryParseDateTime(4).OldIsNull(),
        Updated_ById=(Int64?)Context.TryParseLong(5),
        Updated_At=(DateTime?)Context.TryParseDateTime(6).OldIsNull(),
    };
    /// <summary>
    /// Token is passed unchanged to LegacyParser.ListAsync.
    /// </summary>
    public static IAsyncEnumerable<MatterStage> ListAsync(String ConnectionString,DatabaseConnectionType ConnectionType,CancellationToken Token=default)
    {
        var Query=
            @"SELECT
tblMatterStatus.kMatterStatusID,tblMatterStatus.acMatterStatusRefCode,tblMatterStatus.acMatterStatusDescr,tblMatterStatus.kSAUserID_Create,tblMatterStatus.dSACreateDateTime,tblMatterStatus.kSAUserID_Update,tblMatterStatus.dSAUpdateDateTime
FROM tblMatterStatus;";
        return global::UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<MatterStage>(ConnectionString,ConnectionType,Parser,Query,Token);
    }
}
