/*
 * Loads tblOffice rows as Office records. ListAsync pairs the query with Parser and hands row
 * reading to LegacyParser.ListAsync. Parser addresses columns by ordinal, so those ordinals must
 * match the SELECT order even though its initializer assigns the properties in a different order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;
#nullable enable
internal record Office : LegacyBase
{
    public required Boolean IsActive {get;init;}
    public required Boolean IsDefault {get;init;}
    public required String ReferenceCode {get;init;}
    public required String Subject {get;init;}
    public required String PhoneNumber {get;init;}
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(new[]{ReferenceCode, Subject});
    }
    /// <summary>
    /// Assignment order here differs from ordinal order: the two flags come from ordinals 1
    /// (cInactive) and 2 (cDefaultOffice), and the reference code and subject come from 3 and 4.
    /// </summary>
    private static Office Parser(System.Data.DataReaderParserContext Context) => new Office
    {
        Id = (Int64)Context.TryParseLong(0),
        ReferenceCode=(String)Context.TryParseString(3,true),
        Subject=(String)Context.TryParseString(4,true),
        IsActive=(Boolean)Context.TryParseBool(1),
        IsDefault=(Boolean)Context.TryParseBool(2),
        PhoneNumber=(String)Context.TryParseString(5,true),
        Created_ById=(Int64?)Context.TryParseLong(6),
        Created_At=(DateTime?)Context.TryParseDateTime(7).OldIsNull(),
        Updated_ById=(Int64?)Context.TryParseLong(8),
        Updated_At=(DateTime?)Context.TryParseDateTime(9).OldIsNull(),
    };
    /// <summary>
    /// Token is forwarded unchanged to LegacyParser.ListAsync.
    /// </summary>
    public static IAsyncEnumerable<Office> ListAsync(String ConnectionString,DatabaseConnectionType ConnectionType,CancellationToken Token=default)
    {
        var Query=
            @"SELECT
tblOffice.kOfficeID,tblOffice.cInactive,tblOffice.cDefaultOffice,tblOffice.vcRefCode,tblOffice.vcSubject,tblOffice.vcPhoneNumber,tblOffice.kSAUserID_Create,tblOffice.dSACreateDateTime,tblOffice.kSAUserID_Update,tblOffice.dSAUpdateDateTime
FROM tblOffice;";
        return global::UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<Office>(ConnectionString,ConnectionType,Parser,Query,Token);
    }
}
