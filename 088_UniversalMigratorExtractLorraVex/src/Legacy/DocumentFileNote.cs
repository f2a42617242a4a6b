namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
/// DocumentFileNote
/// </summary>
internal record DocumentFileNote : LegacyRecord<long>
{
	/// <summary>
	/// HD_Document_Record_ID
	/// </summary>
	public required long DocumentId { get; init; }
	
	/// <summary>
	/// HD_Line1, or HD_Line2 when HD_Line1 is NULL
	/// </summary>
	public required string? Note { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	private static DocumentFileNote? Parser(DataReaderParserContext Context)
	{
		// Id and DocumentId are both read from HD_Document_Record_ID, so each note is keyed by the
		// document it belongs to.
		var Result = new DocumentFileNote
		{
			Id = Context.TryParseLong("Id"),
			DocumentId = Context.TryParseLong("Id"),
			Note = Context.TryParseString("Note", AllowNull: true),
		};

		return Result;
	}

	/// <summary>
	/// Streams the notes lazily through LegacyParser; the query runs when the result is enumerated.
	/// </summary>
	public static IAsyncEnumerable<DocumentFileNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Keeps a row when either line is non-NULL; Note falls back to HD_Line2 when HD_Line1 is NULL.
		var Query = """
		SELECT [Id] = [HD_Document_Record_ID], [Note] = COALESCE([HD_Line1], [HD_Line2])
		FROM [dbo].[Table_5980]
		WHERE [HD_Line1] IS NOT NULL
		OR [HD_Line2] IS NOT NULL;
		""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
