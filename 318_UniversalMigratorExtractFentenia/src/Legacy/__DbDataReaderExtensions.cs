/*
 * Extension readers for DataReaderParserContext that read a row column by name. Most have a
 * default column name that callers can override. IDs and positions come from TryParseLong. Flags
 * are read as numbers, and zero means false. Timestamps pass through OldIsNull, so an old date can
 * come back as null. PeopleIds turns a comma-separated column into a distinct list of nonzero IDs.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal static partial class __DbDataReaderExtensions
{
    public static Long Id(this DataReaderParserContext Context, String Field = "Id")
        => Context.TryParseLong(Field);

    public static Long Position(this DataReaderParserContext Context, String Field = "Position")
        => Context.TryParseLong(Field);

    public static String? Code(this DataReaderParserContext Context, String? Field = "Code")
        => Context.TryParseString(Field);

    /// <summary>
    /// The column is read as a number rather than a boolean. Zero becomes false through
    /// ZeroIsFalse.
    /// </summary>
    public static Boolean IsPrimary(this DataReaderParserContext Context, String? Field = "IsPrimary")
        => (Context.TryParseLong(Field)).ZeroIsFalse();

    public static Boolean IsSeparator(this DataReaderParserContext Context, String? Field = "IsSeparator")
        => (Context.TryParseLong(Field)).ZeroIsFalse();

    public static Long PeopleId(this DataReaderParserContext Context, String? Field = "PeopleId")
        => Context.TryParseLong(Field);
    
    public static Long NoteId(this DataReaderParserContext Context, String? Field = "NoteId")
        => Context.TryParseLong(Field);
    
    public static Long DocumentId(this DataReaderParserContext Context, String? Field = "DocumentId")
        => Context.TryParseLong(Field);

    public static Long AuthorId(this DataReaderParserContext Context, String? Field = "AuthorId")
        => Context.TryParseLong(Field);

    public static Long FileId(this DataReaderParserContext Context, String? Field = "FileId")
        => Context.TryParseLong(Field);

    public static Long LexiconId(this DataReaderParserContext Context, String? Field = "LexiconId")
        => Context.TryParseLong(Field);

    public static String? Label(this DataReaderParserContext Context, String? Field = "Label")
        => Context.TryParseString(Field);

    public static String? ToolTip(this DataReaderParserContext Context, String? Field = "ToolTip")
        => Context.TryParseString(Field);

    public static String? Value(this DataReaderParserContext Context, String? Field = "Value")
        => Context.TryParseString(Field);

    /// <summary>
    /// The column holds a UTC creation time. OldIsNull may turn an old date into null.
    /// </summary>
    public static DateTime? Created_At_Utc(this DataReaderParserContext Context, String? Field = "UtcCreationDateTime")
        => Context.TryParseDateTime(Field).OldIsNull();

    public static DateTime? Updated_At_Utc(this DataReaderParserContext Context, String? Field = "UtcLastModifiedDateTime")
        => Context.TryParseDateTime(Field).OldIsNull();

    /// <summary>
    /// Unlike the other readers, this one has no default column, so the caller must name it. For
    /// example, "5,,7,5" splits to 5, 7, 5, drops any zeros, then removes the duplicate to give [5,
    /// 7]. An entry that does not parse falls back to 0 through GetValue(0), so it is dropped.
    /// Distinct keeps the order in which IDs first appear.
    /// </summary>
    public static ImmutableArray<Long> PeopleIds(this DataReaderParserContext Context, String? Field)
        => Context.TryParseString(Field)
            .SplitComma(StringSplitOptions.RemoveEmptyEntries)
            .Select(x => (x, v: x.Parse().AsLong().GetValue(0)))
            .Where(v => v.v != 0)
            .Select(v => v.v)
            .Distinct()
            .ToImmutableArray();
}
