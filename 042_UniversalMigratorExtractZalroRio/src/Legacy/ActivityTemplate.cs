/*
 * Reads activity template rows from a legacy database into immutable ActivityTemplate records. It
 * does this through LegacyParser.ListAsync with this type's Parser and the activity-template
 * extract's SQL text. A template's Id comes from the Activity_ID column, which is the same column
 * name ActivityEntry reads into TemplateId.
 */
namespace UniversalMigrator.Extract.ZalroRio.Legacy;

[ParserLayout]
internal record ActivityTemplate : LegacyRecord<Int64>, IEquatable<ActivityTemplate>
{
    protected override Type EqualityContract => typeof(ActivityTemplate);

    public required Int64? CategoryId { get; init; }
    public required Boolean IsArchived { get; init; }
    public required String ReferenceCode { get; init; }
    public required String Unit { get; init; }
    public required TimeSpan DefaultDuration { get; init; }
    /// <summary>
    /// Parser fills this with seven trimmed strings, one per Subject1 to Subject7 column, in column
    /// order.
    /// </summary>
    public required ImmutableArray<String> Subjects { get; init; }

    /// <summary>
    /// The debugger display appends the Subjects, run through Coalesce, after the base display
    /// data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subjects.Coalesce());

    private static ActivityTemplate Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(Context.ActivityTemplates.Activity_ID),
            IsArchived = Context.TryParseBool(Context.ActivityTemplates.IsArchived),
            ReferenceCode = Context.TryParseString(Context.ActivityTemplates.Reference_Code, Trim: true),
            CategoryId = ParsingExtensions.DefaultIsNull(Context.TryParseLong(Context.ActivityTemplates.Category_ID), 0L),
            Unit = Context.TryParseString(Context.ActivityTemplates.Unit, Trim: true),
            DefaultDuration = Context.TryParseTimeSpan(Context.ActivityTemplates.Default_Duration, TimeSpanFormat.D_HH_MM_SS_FFFFFFF),
            Subjects = [
                Context.TryParseString(Context.ActivityTemplates.Subject1, Trim: true),
                Context.TryParseString(Context.ActivityTemplates.Subject2, Trim: true),
                Context.TryParseString(Context.ActivityTemplates.Subject3, Trim: true),
                Context.TryParseString(Context.ActivityTemplates.Subject4, Trim: true),
                Context.TryParseString(Context.ActivityTemplates.Subject5, Trim: true),
                Context.TryParseString(Context.ActivityTemplates.Subject6, Trim: true),
                Context.TryParseString(Context.ActivityTemplates.Subject7, Trim: true),
            ],
        };

    public static IAsyncEnumerable<ActivityTemplate> ListAsync(
        String ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
        => LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            DLEngineExtract.ExtractDLEngineActivityTemplates.Process_GetDataSqlCommandText,
            Token
        );
}
