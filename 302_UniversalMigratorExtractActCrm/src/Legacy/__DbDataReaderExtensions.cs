/*
 * Extension helpers that each read one typed value from the current row of a
 * DataReaderParserContext, with a default column name that callers may override. Record parsers
 * call them, so the column names for ids, type numbers and audit fields live in one place; most
 * return Guid, while ActivityTypeId and TypeNum return long and the created and edited dates
 * return DateTime.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Legacy;

internal static class __DbDataReaderExtensions
{
    public static Guid CompanyId(this DataReaderParserContext Context, string? Column = "COMPANYID") => Context.TryParseGuid(Column);
    public static Guid NoteId(this DataReaderParserContext Context, string? Column = "NOTEID") => Context.TryParseGuid(Column);
    public static Guid PicklistId(this DataReaderParserContext Context, string? Column = "PICKLISTID") => Context.TryParseGuid(Column);
    public static Guid PicklistItemId(this DataReaderParserContext Context, string? Column = "PICKLISTITEMID") => Context.TryParseGuid(Column);
    public static Guid ActivityId(this DataReaderParserContext Context, string? Column = "ACTIVITYID") => Context.TryParseGuid(Column);
    public static long ActivityTypeId(this DataReaderParserContext Context, string? Column = "ACTIVITYTYPEID") => Context.TryParseLong(Column);
    /// <summary>
    /// PersonId reads the CONTACTID column by default, not a column named after persons.
    /// </summary>
    public static Guid PersonId(this DataReaderParserContext Context, string? Column = "CONTACTID") => Context.TryParseGuid(Column);
    public static Guid ColumnId(this DataReaderParserContext Context, string? Column = "COLUMNID") => Context.TryParseGuid(Column);
    /// <summary>
    /// Created_By and Updated_By read the create and edit user columns, pairing with Created_At and
    /// Updated_At below.
    /// </summary>
    public static Guid Created_By(this DataReaderParserContext Context, string? Column = "CREATEUSERID") => Context.TryParseGuid(Column);
    public static Guid Updated_By(this DataReaderParserContext Context, string? Column = "EDITUSERID") => Context.TryParseGuid(Column);
    public static DateTime Created_At(this DataReaderParserContext Context, string? Column = "CREATEDATE") => Context.TryParseDateTime(Column);
    public static DateTime Updated_At(this DataReaderParserContext Context, string? Column = "EDITDATE") => Context.TryParseDateTime(Column);
    public static long TypeNum(this DataReaderParserContext Context, string? Column = "TYPENUM") => Context.TryParseLong(Column);
    public static Guid TypeId(this DataReaderParserContext Context, string? Column = "TYPEID") => Context.TryParseGuid(Column);
}
