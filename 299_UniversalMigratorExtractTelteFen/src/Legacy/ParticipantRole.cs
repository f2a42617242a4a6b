/*
 * Reads tblParticipantRole into ParticipantRole records. ListAsync passes its query and Parser to
 * LegacyParser.ListAsync, and Parser maps each row by position, so reordering the SELECT list
 * without updating the ordinals would shift values into the wrong properties.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;
#nullable enable
internal record ParticipantRole : LegacyBase
{
    public required String ReferenceCode {get;init;}
    public required String Subject {get;init;}
    /// <summary>
    /// Adds the reference code and subject to whatever display data the base builder already holds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(new[]{ReferenceCode, Subject});
    }
    /// <summary>
    /// Layout: 0 is the ID, 1 the reference code, 2 acSubject, and 3 to 6 the create and update
    /// audit fields.
    /// </summary>
    private static ParticipantRole Parser(System.Data.DataReaderParserContext Context) => new ParticipantRole
    {
        Id = (Int64)Context.TryParseLong(0),
        ReferenceCode=(String)Context.TryParseString(1,true),
        Subject=(String)Context.TryParseString(2,true),
        Created_ById=(Int64?)Context.TryParseLong(3),
        Created_At=(DateTime?)Context.TryParseDateTime(4).OldIsNull(),
        Updated_ById=(Int64?)Context.TryParseLong(5),
        Updated_At=(DateTime?)Context.TryParseDateTime(6).OldIsNull(),
    };
    /// <summary>
    /// Token is forwarded unchanged to LegacyParser.ListAsync.
    /// </summary>
    public static IAsyncEnumerable<ParticipantRole> ListAsync(String ConnectionString,DatabaseConnectionType ConnectionType,CancellationToken Token=default)
    {
        var Query=
            @"SELECT
tblParticipantRole.kParticipantRoleID,tblParticipantRole.acRefCode,tblParticipantRole.acSubject,tblParticipantRole.kSAUserID_Create,tblParticipantRole.dSACreateDateTime,tblParticipantRole.kSAUserID_Update,tblParticipantRole.dSAUpdateDateTime
FROM tblParticipantRole;";
        return global::UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<ParticipantRole>(ConnectionString,ConnectionType,Parser,Query,Token);
    }
}
