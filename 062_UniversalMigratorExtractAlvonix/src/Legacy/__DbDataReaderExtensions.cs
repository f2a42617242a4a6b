/*
 * Each of these extensions reads one column from a DataReaderParserContext and passes the parsing
 * to that context's TryParse methods. The default column is the one named after the method, and
 * callers can pass another column name to read the same kind of value from a differently named
 * column. String readers use IsOptional: true. Some readers wrap the result: FileStorageLocationId
 * and ParentId go through ZeroIsNull, and FileUploadDate goes through OldIsNull. The others return
 * the parsed value as is.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal static class __DbDataReaderExtensions
{
    /// <summary>
    /// Unlike CreationDate and UpdateDate, the upload date is passed through OldIsNull and is
    /// returned as a nullable DateTime.
    /// </summary>
    public static DateTime? FileUploadDate(this DataReaderParserContext Context, string Column = "FileUploadDate")
    {
        return Context.TryParseDateTime(Column).OldIsNull();
    }

    public static DateTime CreationDate(this DataReaderParserContext Context, string Column = "CreationDate")
    {
        return Context.TryParseDateTime(Column);
    }

    public static DateTime UpdateDate(this DataReaderParserContext Context, string Column = "UpdateDate")
    {
        return Context.TryParseDateTime(Column);
    }

    public static string CreatingUserName(this DataReaderParserContext Context, string Column = "CreatingUserName")
    {
        return Context.TryParseString(Column, IsOptional: true);
    }

    public static string FileType(this DataReaderParserContext Context, string Column = "FileType")
    {
        return Context.TryParseString(Column, IsOptional: true);
    }

    public static string UpdatingUserName(this DataReaderParserContext Context, string Column = "UpdatingUserName")
    {
        return Context.TryParseString(Column, IsOptional: true);
    }

    public static long TypeId(this DataReaderParserContext Context, string Column = "TypeId")
    {
        return Context.TryParseLong(Column);
    }

    /// <summary>
    /// ZeroIsNull turns the parsed long into the long? result, the same way as in ParentId.
    /// </summary>
    public static long? FileStorageLocationId(this DataReaderParserContext Context, string Column = "FileStorageLocationId")
    {
        return Context.TryParseLong(Column).ZeroIsNull();
    }

    /// <summary>
    /// The nullable result is returned straight from TryParseLong, with no ZeroIsNull step.
    /// </summary>
    public static long? SenderId(this DataReaderParserContext Context, string Column = "SenderId")
    {
        return Context.TryParseLong(Column);
    }

    /// <summary>
    /// Non-nullable, like CaseId and TypeId, so the parsed value is returned directly.
    /// </summary>
    public static long ClientId(this DataReaderParserContext Context, string Column = "ClientId")
    {
        return Context.TryParseLong(Column);
    }

    public static long? ParentId(this DataReaderParserContext Context, string Column = "ParentId")
    {
        return Context.TryParseLong(Column).ZeroIsNull();
    }

    public static long CaseId(this DataReaderParserContext Context, string Column = "CaseId")
    {
        return Context.TryParseLong(Column);
    }

    public static long CaseWorkerId(this DataReaderParserContext Context, string Column = "CaseWorkerId")
    {
        return Context.TryParseLong(Column);
    }

    public static string Name(this DataReaderParserContext Context, string Column = "Name")
    {
        return Context.TryParseString(Column, IsOptional: true);
    }

    public static string FileName(this DataReaderParserContext Context, string Column = "FileName")
    {
        return Context.TryParseString(Column, IsOptional: true);
    }

    /// <summary>
    /// The column is read as a TemporaryFile through TryParseTemporaryFile, and the result is
    /// nullable.
    /// </summary>
    public static TemporaryFile? FileContent(this DataReaderParserContext Context, string Column = "FileContent")
    {
        return Context.TryParseTemporaryFile(Column);
    }
}
