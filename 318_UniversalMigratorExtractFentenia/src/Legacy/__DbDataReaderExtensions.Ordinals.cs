namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>
/// The column readers for records whose query gives its columns by position: each reads the
/// column at the ordinal as its named sibling reads the column of that name.
/// </summary>
internal static partial class __DbDataReaderExtensions
{
    public static Long Id(this DataReaderParserContext Context, int Ordinal)
        => Context.TryParseLong(Ordinal);

    public static Long Position(this DataReaderParserContext Context, int Ordinal)
        => Context.TryParseLong(Ordinal);

    public static Long LexiconId(this DataReaderParserContext Context, int Ordinal)
        => Context.TryParseLong(Ordinal);

    public static String? Code(this DataReaderParserContext Context, int Ordinal)
        => Context.TryParseString(Ordinal);

    public static String? Label(this DataReaderParserContext Context, int Ordinal)
        => Context.TryParseString(Ordinal);

    public static Boolean IsSeparator(this DataReaderParserContext Context, int Ordinal)
        => (Context.TryParseLong(Ordinal)).ZeroIsFalse();

    public static DateTime? Created_At_Utc(this DataReaderParserContext Context, int Ordinal)
        => Context.TryParseDateTime(Ordinal).OldIsNull();

    public static DateTime? Updated_At_Utc(this DataReaderParserContext Context, int Ordinal)
        => Context.TryParseDateTime(Ordinal).OldIsNull();
}
