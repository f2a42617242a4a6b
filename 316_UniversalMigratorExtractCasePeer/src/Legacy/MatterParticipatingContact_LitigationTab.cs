namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Association between a <see cref="Matter"/> and the various litigation-specific contacts
/// (courthouse, judge, clerk, mediator).
/// </summary>
/// <remarks>
/// Maps directly to the undocumented legacy table MatterParticipatingContact_LitigationTab.
/// </remarks>
internal partial record MatterParticipatingContact_LitigationTab : LegacyRecord<long>
{
	/// <summary>
	/// A reference to the <see cref="Matter"/>.
	/// </summary>
	public required long MatterId { get; init; }
	/// <summary>
	/// A reference to the court house, if present.
	/// </summary>
	public required long? CourtHouse_ContactReferenceId { get; init; }
	/// <summary>
	/// A reference to the judge, if present.
	/// </summary>
	public required long? Judge_ContactReferenceId { get; init; }
	/// <summary>
	/// A reference to the clerk, if present.
	/// </summary>
	public required long? Clerk_ContactReferenceId { get; init; }
	/// <summary>
	/// A reference to the mediator, if present.
	/// </summary>
	public required long? Mediator_ContactReferenceId { get; init; }
	/// <summary>
	/// Record creation timestamp.
	/// </summary>
	public required DateTime Created_At { get; init; }
	/// <summary>
	/// Record modification timestamp.
	/// </summary>
	public required DateTime Updated_At { get; init; }
}

partial record MatterParticipatingContact_LitigationTab
{
	/// <summary>
	/// Adds nothing beyond the base display, so the debugger view shows only what LegacyRecord
	/// supplies.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder);
	}
}

partial record MatterParticipatingContact_LitigationTab
{
	/// <summary>
	/// Maps one reader row to a record. Each contact reference is passed through ZeroIsNull, so a
	/// stored zero becomes null and reads as "no contact in that role".
	/// </summary>
	static MatterParticipatingContact_LitigationTab Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.Id("id"),
			MatterId = Context.MatterId("matterid"),
			CourtHouse_ContactReferenceId = Context.TryParseLong("CourtHouse_ContactReferenceId").ZeroIsNull(),
			Judge_ContactReferenceId = Context.TryParseLong("Judge_ContactReferenceId").ZeroIsNull(),
			Clerk_ContactReferenceId = Context.TryParseLong("Clerk_ContactReferenceId").ZeroIsNull(),
			Mediator_ContactReferenceId = Context.TryParseLong("Mediator_ContactReferenceId").ZeroIsNull(),
			Created_At = Context.Created_At("createdat"),
			Updated_At = Context.Updated_At("updatedat"),
		};
	}
	/// <summary>
	/// Produces an asynchronous sequence of every <see cref="MatterParticipatingContact_LitigationTab"/> record found in the specified CasePeer .sqlite file.
	/// </summary>
	/// <param name="ConnectionString">The connection string for the CasePeer database.</param>
	/// <param name="ConnectionType">The type of connection being used for the .sqlite database.</param>
	/// <returns>A sequence of <see cref="MatterParticipatingContact_LitigationTab"/> records found in the provided database.</returns>
	public static IAsyncEnumerable<MatterParticipatingContact_LitigationTab> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Column names here must match the names the parser reads, or the parser will not find
		// them. Rows come back ordered by id, unlike the other participant tables, which set no
		// order.
		const string Query =
			"""
			SELECT
				id,
				matterid,
				CourtHouse_ContactReferenceId,
				Judge_ContactReferenceId,
				Clerk_ContactReferenceId,
				Mediator_ContactReferenceId,
				createdat,
				updatedat
			FROM
				MatterParticipatingContact_LitigationTab
			ORDER BY
				id;
			""";
		// Returns the sequence lazily; the query runs only when the caller enumerates it, and the
		// token is handed on to cancel that read.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
