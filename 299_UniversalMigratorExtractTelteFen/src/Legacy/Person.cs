/*
 * Turns tblPerson rows into Person records holding name parts and a category ID. ListAsync
 * supplies the SELECT and Parser to LegacyParser.ListAsync. Parser reads by ordinal, and because
 * the SELECT begins with kSAPersonTypeID, every field ordinal here sits one higher than in the
 * other legacy records.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;
#nullable enable
internal record Person : LegacyBase
{
    /// <summary>
    /// Nullable, and set through ZeroOrLessIsNull on cCategory.
    /// </summary>
    public required Int64? Category_Id {get;init;}
    public required String Prefix {get;init;}
    public required String FirstName {get;init;}
    public required String MiddleName {get;init;}
    public required String LastName {get;init;}
    public required String Suffix {get;init;}
    public required String NickName {get;init;}
    /// <summary>
    /// Display data shows the first, middle and last names rather than a reference code.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(new[]{FirstName, MiddleName, LastName});
    }
    private static Person Parser(System.Data.DataReaderParserContext Context) => new Person
    {
        Id = (Int64)Context.TryParseLong(1),
        Category_Id=(Int64?)Context.TryParseLong(2).ZeroOrLessIsNull(),
        Prefix=(String)Context.TryParseString(3,true),
        FirstName=(String)Context.TryParseString(4,true),
        MiddleName=(String)Context.TryParseString(5,true),
        LastName=(String)Context.TryParseString(6,true),
        Suffix=(String)Context.TryParseString(7,true),
        NickName=(String)Context.TryParseString(8,true),
        Created_ById=(Int64?)Context.TryParseLong(9),
        Created_At=(DateTime?)Context.TryParseDateTime(10).OldIsNull(),
        Updated_ById=(Int64?)Context.TryParseLong(11),
        Updated_At=(DateTime?)Context.TryParseDateTime(12).OldIsNull(),
    };
    public static IAsyncEnumerable<Person> ListAsync(String ConnectionString,DatabaseConnectionType ConnectionType,CancellationToken Token=default)
    {
        var Query=
            @"SELECT
tblPerson.kSAPersonTypeID,tblPerson.kPersonID,tblPerson.cCategory,tblPerson.acPrefix,tblPerson.acFirstName,tblPerson.acMiddleName,tblPerson.acLastName,tblPerson.acSuffix,tblPerson.acNickName,tblPerson.kSAUserID_Create,tblPerson.dSACreateDateTime,tblPerson.kSAUserID_Update,tblPerson.dSAUpdateDateTime
FROM tblPerson;";
        return global::UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<Person>(ConnectionString,ConnectionType,Parser,Query,Token);
    }
}
