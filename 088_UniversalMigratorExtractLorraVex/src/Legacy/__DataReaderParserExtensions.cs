/*
 * Extension helpers on DataReaderParserContext that give the common legacy columns default names,
 * so parsers such as User can read them without repeating column strings; each default can be
 * overridden per call.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

internal static class __DataReaderParserExtensions
{
    /// <summary>
    /// Output stays null unless ZeroIsNull yields a value for the id column. Only then is the
    /// location column read, and it is not filtered the same way, so a zero location still produces
    /// a pair.
    /// </summary>
    public static (long, long)? TryParseIdLocation(this DataReaderParserContext Context, string IdColumn, string LocationColumn)
    {
        (long, long)? Output = default;

        if (Context.TryParseLong(IdColumn).ZeroIsNull() is { } Id)
        {
            var Location = Context.TryParseLong(LocationColumn);

            Output = (Id, Location);
        }

        return Output;
    }

    public static string Id(this DataReaderParserContext Context, string Column = "Id")
        => Context.TryParseString(Column);

    public static DateTime Created_At(this DataReaderParserContext Context, string Column = "Created_At")
        => Context.TryParseDateTime(Column);

    public static DateTime Updated_At(this DataReaderParserContext Context, string Column = "Updated_At")
        => Context.TryParseDateTime(Column);

    public static string Created_By_StaffId(this DataReaderParserContext Context, string Column = "Created_By_StaffId")
        => Context.TryParseString(Column);

    public static string Updated_By_StaffId(this DataReaderParserContext Context, string Column = "Updated_By_StaffId")
        => Context.TryParseString(Column);

    public static bool IsActive(this DataReaderParserContext Context, string Column = "IsActive")
        => Context.TryParseBool(Column);

    public static string Name(this DataReaderParserContext Context, string Column = "Name")
        => Context.TryParseString(Column);
}
