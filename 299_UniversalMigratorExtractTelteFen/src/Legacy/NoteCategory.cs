/*
 * Reads tblNoteCategory into NoteCategory records. ListAsync supplies the query and Parser to
 * LegacyParser.ListAsync, and Parser maps each row by column position, so the SELECT order decides
 * which ordinal feeds which property.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;
#nullable enable
internal record NoteCategory : LegacyBase
{
    public required String ReferenceCode {get;init;}
    public required String Subject {get;init;}
    /// <summary>
    /// Nullable yet marked required, so every object initializer must still assign it, even if only
    /// to null.
    /// </summary>
    public required Int64? DisplayOrder {get;init;}
    /// <summary>
    /// Only the reference code and subject are added to the base display data; DisplayOrder is left
    /// out.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(new[]{ReferenceCode, Subject});
    }
    private static NoteCategory Parser(System.Data.DataReaderParserContext Context) => new NoteCategory
    {
        Id = (Int64)Context.TryParseLong(0),
        ReferenceCode=(String)Context.TryParseString(1,true),
        Subject=(String)Context.TryParseString(2,true),
        DisplayOrder=(Int64?)Context.TryParseLong(3).DefaultIsNull(0),
        Created_ById=(Int64?)Context.TryParseLong(4),
        Created_At=(DateTime?)Context.TryParseDateTime(5).OldIsNull(),
        Updated_ById=(Int64?)Context.TryParseLong(6),
        Updated_At=(DateTime?)Context.TryParseDateTime(7).OldIsNull(),
    };
    public static IAsyncEnumerable<NoteCategory> ListAsync(String ConnectionString,DatabaseConnectionType ConnectionType,CancellationToken Token=default)
    {
        var Query=
            @"SELECT
tblNoteCategory.kCategoryID,tblNoteCategory.acRefCode,tblNoteCategory.acSubject,tblNoteCategory.kDisplayOrder,tblNoteCategory.kSAUserID_Create,tblNoteCategory.dSACreateDateTime,tblNoteCategory.kSAUserID_Update,tblNoteCategory.dSAUpdateDateTime
FROM tblNoteCategory;";
        return global::UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<NoteCategory>(ConnectionString,ConnectionType,Parser,Query,Token);
    }
}
