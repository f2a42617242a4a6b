namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Association between a <see cref="Matter"/> and a recorded witness <see cref="Contact"/>.
/// </summary>
/// <remarks>
/// Maps directly to the undocumented legacy table MatterParticipatingContact_Witness.
/// </remarks>
internal partial record MatterParticipatingContact_Witness : MatterParticipatingContact
{
}

partial record MatterParticipatingContact_Witness
{
	/// <summary>
	/// Shows only the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder);
	}
}

partial record MatterParticipatingContact_Witness
{
	/// <summary>
	/// The witness table names its person column person_ContactReferenceId, in lower case, unlike
	/// its siblings. Every contact reference treats a stored zero as absent.
	/// </summary>
	static MatterParticipatingContact_Witness Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.Id("id"),
			MatterId = Context.MatterId("matterid"),
			Description = Context.Description("description"),
			PersonContactId = Context.TryParseLong("person_ContactReferenceId").ZeroIsNull(),
			FirmContactId = Context.TryParseLong("FirmReference_ContactReferenceId").ZeroIsNull(),
			AttorneyContactId = Context.TryParseLong("AttorneyReference_ContactReferenceId").ZeroIsNull(),
			Created_At = Context.Created_At("createdat"),
			Updated_At = Context.Updated_At("updatedat"),
		};
	}
	/// <summary>
	/// Produces an asynchronous sequence of every <see cref="MatterParticipatingContact_Witness"/> record found in the specified CasePeer .sqlite file.
	/// </summary>
	/// <param name="ConnectionString">The connection string for the CasePeer database.</param>
	/// <param name="ConnectionType">The type of connection being used for the .sqlite database.</param>
	/// <returns>A sequence of <see cref="MatterParticipatingContact_Witness"/> records found in the provided database.</returns>
	public static IAsyncEnumerable<MatterParticipatingContact_Witness> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// No ORDER BY, so output order is unspecified. Column names must stay in step with the
		// parser.
		const string Query =
			"""
			SELECT
				id,
				matterid,
				description,
				person_ContactReferenceId,
				FirmReference_ContactReferenceId,
				AttorneyReference_ContactReferenceId,
				createdat,
				updatedat
			FROM
				MatterParticipatingContact_Witness;
			""";
		// Deferred read; cancellation goes through the token.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
