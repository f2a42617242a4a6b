/*
 * Turns rows of annot_table into immutable DocumentNodePageAnnotation records, either for a set of
 * page ids or for the whole table. AnnotationKinds.Parse converts the numeric annotations_type
 * column into an AnnotationKind. Each query passes its SQL and the private Parser to
 * LegacyParser.ListAsync and returns the resulting async sequence. ForPagesAsync removes duplicate
 * ids and puts them in an IN list. If it is given no ids, it returns an empty sequence and never
 * builds a query.
 */
namespace UniversalMigrator.Extract.LaserFiche.Legacy;

internal static class AnnotationKinds
{
    #region Parse
    /// <summary>
    /// Codes 0 through 20 map to the member with the same two-digit number, so 7 gives Unknown_07.
    /// Null, negative values and anything above 20, such as 21, fall through to Unknown.
    /// </summary>
    public static AnnotationKind Parse(long? Input) =>
        Input switch
        {
            0 => AnnotationKind.Unknown_00,
            1 => AnnotationKind.Unknown_01,
            2 => AnnotationKind.Unknown_02,
            3 => AnnotationKind.Unknown_03,
            4 => AnnotationKind.Unknown_04,
            5 => AnnotationKind.Unknown_05,
            6 => AnnotationKind.Unknown_06,
            7 => AnnotationKind.Unknown_07,
            8 => AnnotationKind.Unknown_08,
            9 => AnnotationKind.Unknown_09,
            10 => AnnotationKind.Unknown_10,
            11 => AnnotationKind.Unknown_11,
            12 => AnnotationKind.Unknown_12,
            13 => AnnotationKind.Unknown_13,
            14 => AnnotationKind.Unknown_14,
            15 => AnnotationKind.Unknown_15,
            16 => AnnotationKind.Unknown_16,
            17 => AnnotationKind.Unknown_17,
            18 => AnnotationKind.Unknown_18,
            19 => AnnotationKind.Unknown_19,
            20 => AnnotationKind.Unknown_20,
            _ => AnnotationKind.Unknown
        };
    #endregion
}

/// <summary>
/// A matching persisted annotation record which is attached to <see cref="DocumentNodePage"/>
/// </summary>
internal record DocumentNodePageAnnotation : LegacyRecord<long>, IAnnotation
{
    #region Properties
    /// <summary>
    /// Read from page_id, the column ForPagesAsync filters on against DocumentNodePage ids.
    /// </summary>
    public required long PageId { get; init; }
    public required long ItemId { get; init; }
    public required AnnotationKind Kind { get; init; }
    /// <summary>
    /// Filled by TryParseSid from the creator_user_id column.
    /// </summary>
    public required string Created_By { get; init; }
    public required DateTime Created_At { get; init; }
    public required DateTime Updated_At { get; init; }
    /// <summary>
    /// Read with TryParseString and a true second argument, as Content_Text is.
    /// </summary>
    public required string Comment { get; init; }
    public required long Position_1 { get; init; }
    public required long Position_2 { get; init; }
    public required long Position_3 { get; init; }
    public required long Position_4 { get; init; }
    public required long Position_5 { get; init; }
    public required long Position_6 { get; init; }
    public required long Rotation { get; init; }
    public required long Color_1 { get; init; }
    public required long Color_2 { get; init; }
    public required long Color_3 { get; init; }
    public required long Thickness { get; init; }
    public required long Opacity { get; init; }
    public required long StampId { get; init; }
    /// <summary>
    /// The only property read with ParseBytes instead of a Try-prefixed call.
    /// </summary>
    public required byte[] Content_Bitmap { get; init; }
    public required string Content_Text { get; init; }
    public required long Content_Text_Size { get; init; }
    public required long ZOrder { get; init; }
    public required long AnnotationReasonId { get; init; }
    #endregion

    #region Debug
    /// <summary>
    /// Adds Kind to the type part of the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(this.Kind);
    #endregion

    #region Parser
    /// <summary>
    /// Maps one annot_table row by column name, with the Id taken from annotations_id and the kind
    /// decoded through AnnotationKinds.Parse.
    /// </summary>
    static DocumentNodePageAnnotation Parser(DataReaderParserContext Context) =>
        new DocumentNodePageAnnotation
        {
            Id = Context.TryParseLong("annotations_id"),
            PageId = Context.TryParseLong("page_id"),
            ItemId = Context.TryParseLong("item_id"),
            Kind = AnnotationKinds.Parse(Context.TryParseLong("annotations_type")),
            Created_By = Context.TryParseSid("creator_user_id"),
            Created_At = Context.TryParseDateTime("creation_time_id"),
            Updated_At = Context.TryParseDateTime("date_modified"),
            Comment = Context.TryParseString("comments", true),
            Position_1 = Context.TryParseLong("position_1"),
            Position_2 = Context.TryParseLong("position_2"),
            Position_3 = Context.TryParseLong("position_3"),
            Position_4 = Context.TryParseLong("position_4"),
            Position_5 = Context.TryParseLong("position_5"),
            Position_6 = Context.TryParseLong("position_6"),
            Rotation = Context.TryParseLong("rotation"),
            Color_1 = Context.TryParseLong("color_1"),
            Color_2 = Context.TryParseLong("color_2"),
            Color_3 = Context.TryParseLong("color_3"),
            Thickness = Context.TryParseLong("thickness"),
            Opacity = Context.TryParseLong("opacity"),
            StampId = Context.TryParseLong("stamp_id"),
            Content_Bitmap = Context.ParseBytes("content_bitmap"),
            Content_Text = Context.TryParseString("content_text", true),
            Content_Text_Size = Context.TryParseLong("content_text_size"),
            ZOrder = Context.TryParseLong("zorder"),
            AnnotationReasonId = Context.TryParseLong("annotation_reason_id")
        };
    #endregion

    #region ForPagesAsync

    /// <summary>
    /// Gives every annotation whose page_id is in the given ids. The ids are enumerated once, when
    /// they are copied into a set.
    /// </summary>
    public static IAsyncEnumerable<DocumentNodePageAnnotation> ForPagesAsync(string ConnectionString, DatabaseConnectionType ConnectionType, IEnumerable<long> DocumentNodePageIds, CancellationToken Token = default)
    {
        // Stays empty when there are no ids, so the caller still gets a sequence and no query
        // runs.
        var Tasks = AsyncEnumerable.Empty<DocumentNodePageAnnotation>();

        // The set drops duplicate ids; for example, 5, 5, 9 becomes 5 and 9, so each id appears
        // once in the IN list.
        var Ids = DocumentNodePageIds.ToHashSet();

        if (Ids.Any())
        {
            // Each long id is formatted as plain digits and JoinComma joins them to form the IN
            // list. Skipping this when there are no ids avoids building a query with an empty IN
            // list.
            var IdsString = Ids.Select(x => $"{x}").JoinComma();

            #region Query

            var Query =            
                $"""
                    SELECT
                        *
                    FROM
                        annot_table
                    WHERE
                        page_id IN ( {IdsString} )
                """;

            #endregion

            // The query runs only on this branch; otherwise Tasks stays the empty sequence.
            Tasks = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
        }
        

        return Tasks;
    }

    #endregion

    #region ListAsync

    /// <summary>
    /// Reads every annotation without a page filter, using the same Parser as ForPagesAsync.
    /// </summary>
    public static IAsyncEnumerable<DocumentNodePageAnnotation> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        #region Query

        var Query =
            """
				SELECT
					*
				FROM
					annot_table
			""";

        #endregion

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }

	#endregion
}
