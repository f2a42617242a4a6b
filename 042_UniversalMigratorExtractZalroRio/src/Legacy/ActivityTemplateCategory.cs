/*
 * Reads activity template category rows from a legacy database into ActivityTemplateCategory
 * records. It does this through LegacyParser.ListAsync with this type's Parser and the category
 * extract's SQL text. Each record's category name is turned into an ActivityCategory by
 * ActivityCategories.Parse.
 */
namespace UniversalMigrator.Extract.ZalroRio.Legacy;

[ParserLayout]
internal record ActivityTemplateCategory : LegacyRecord<Int64>, IEquatable<ActivityTemplateCategory>
{
    /// <summary>
    /// Returning this exact type keeps equality from treating records of other LegacyRecord types
    /// as equal.
    /// </summary>
    protected override Type EqualityContract => typeof(ActivityTemplateCategory);

    public required ActivityCategory Category { get; init; }
    public required ImmutableArray<String> Subjects { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subjects.Coalesce());

    private static ActivityTemplateCategory Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(Context.ActivityTemplateCategories.Category_ID),
            Category = ActivityCategories.Parse(Context.TryParseString(Context.ActivityTemplateCategories.Category, Trim: true)),
            Subjects = [
                Context.TryParseString(Context.ActivityTemplateCategories.Subject1_Name, Trim: true),
                Context.TryParseString(Context.ActivityTemplateCategories.Subject2_Name, Trim: true),
                Context.TryParseString(Context.ActivityTemplateCategories.Subject3_Name, Trim: true),
                Context.TryParseString(Context.ActivityTemplateCategories.Subject4_Name, Trim: true),
                Context.TryParseString(Context.ActivityTemplateCategories.Subject5_Name, Trim: true),
                Context.TryParseString(Context.ActivityTemplateCategories.Subject6_Name, Trim: true),
                Context.TryParseString(Context.ActivityTemplateCategories.Subject7_Name, Trim: true),
            ],
        };

    public static IAsyncEnumerable<ActivityTemplateCategory> ListAsync(
        String ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
        => LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            DLEngineExtract.ExtractDLEngineActivityTemplateCategories.Process_GetDataSqlCommandText,
            Token
        );
}
