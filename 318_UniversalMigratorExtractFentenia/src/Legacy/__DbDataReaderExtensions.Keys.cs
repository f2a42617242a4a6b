namespace UniversalMigrator.Extract.Fentenia.Legacy;

// The text of this table is not in this repository: the column names that the records pick with a
// key selector (key => key.Name). Each member gives its own name.
internal sealed class LegacyColumnKeys
{
    public static LegacyColumnKeys Instance { get; } = new();

    public string ATTN => nameof(ATTN);
    public string Ass_People_ID => nameof(Ass_People_ID);
    public string Col_People_ID => nameof(Col_People_ID);
    public string Company_Name => nameof(Company_Name);
    public string CreatedDate => nameof(CreatedDate);
    public string First_Name => nameof(First_Name);
    public string Id => nameof(Id);
    public string LastUpdatedDate => nameof(LastUpdatedDate);
    public string Last_Name => nameof(Last_Name);
    public string MP_People_ID => nameof(MP_People_ID);
    public string Memo => nameof(Memo);
    public string Middle_Initial => nameof(Middle_Initial);
    public string Name => nameof(Name);
    public string Person_Type => nameof(Person_Type);
    public string Pointer_to_Owner => nameof(Pointer_to_Owner);
    public string Pre_Title => nameof(Pre_Title);
    public string Suffix => nameof(Suffix);
    public string file_id => nameof(file_id);
    public string peoplerelations_id => nameof(peoplerelations_id);
    public string pptype_id => nameof(pptype_id);
    public string sTitle => nameof(sTitle);
    public string type_desc => nameof(type_desc);
}

/// <summary>
/// The column readers for records that pick their columns from <see cref="LegacyColumnKeys"/> with
/// a key selector; each reads the named column as its sibling with the column's name does.
/// </summary>
internal static partial class __DbDataReaderExtensions
{
    private static String Column(Func<LegacyColumnKeys, String> Key) => Key(LegacyColumnKeys.Instance);

    public static Long Id(this DataReaderParserContext Context, Func<LegacyColumnKeys, String> Key)
        => Context.Id(Column(Key));

    public static Long FileId(this DataReaderParserContext Context, Func<LegacyColumnKeys, String> Key)
        => Context.FileId(Column(Key));

    public static Long PeopleId(this DataReaderParserContext Context, Func<LegacyColumnKeys, String> Key)
        => Context.PeopleId(Column(Key));

    public static Long LexiconId(this DataReaderParserContext Context, Func<LegacyColumnKeys, String> Key)
        => Context.LexiconId(Column(Key));

    public static String? Label(this DataReaderParserContext Context, Func<LegacyColumnKeys, String> Key)
        => Context.Label(Column(Key));

    public static DateTime? Created_At_Utc(this DataReaderParserContext Context, Func<LegacyColumnKeys, String> Key)
        => Context.Created_At_Utc(Column(Key));

    public static DateTime? Updated_At_Utc(this DataReaderParserContext Context, Func<LegacyColumnKeys, String> Key)
        => Context.Updated_At_Utc(Column(Key));

    public static Long TryParseLong(this DataReaderParserContext Context, Func<LegacyColumnKeys, String> Key)
        => Context.TryParseLong(Column(Key));

    /// <summary>
    /// With <paramref name="IsMandatory"/> a missing (null) value gives empty text.
    /// </summary>
    public static String? TryParseString(this DataReaderParserContext Context, Func<LegacyColumnKeys, String> Key, Boolean IsMandatory = false)
        => Context.TryParseString(Column(Key)) ?? (IsMandatory ? String.Empty : null);

    /// <summary>
    /// A key's value as the debugger display shows it: its name, then its value.
    /// </summary>
    public static String Convert(this Long Value, String Name)
        => $"{Name}{DisplayBuilder.ValueAssignment}{Value}";
}

/// <summary>
/// The value itself, for records whose readers give a value where callers at another version got a
/// nullable one and took its Value.
/// </summary>
internal static class NonNullableValueExtensions
{
    extension(Long This)
    {
        public Long Value => This;
    }

    extension(DateTime This)
    {
        public DateTime Value => This;
    }
}
