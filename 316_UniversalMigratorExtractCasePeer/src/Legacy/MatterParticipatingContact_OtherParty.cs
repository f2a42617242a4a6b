namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Association between a <see cref="Matter"/> and a recorded "other party" <see cref="Contact"/>.
/// </summary>
/// <remarks>
/// Maps directly to the undocumented legacy table MatterParticipatingContact_OtherParty.
/// </remarks>
internal partial record MatterParticipatingContact_OtherParty : MatterParticipatingContact
{
}

partial record MatterParticipatingContact_OtherParty
{
	/// <summary>
	/// Shows only the base display; the descriptive and contact fields are not added.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder);
	}
}

partial record MatterParticipatingContact_OtherParty
{
	/// <summary>
	/// The person column here is PersonReference_ContactReferenceId, which differs from the other
	/// plaintiff and witness tables, so this parser cannot be shared with them. A zero reference
	/// becomes null through ZeroIsNull.
	/// </summary>
	static MatterParticipatingContact_OtherParty Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.Id("id"),
			MatterId = Context.MatterId("matterid"),
			Description = Context.Description("description"),
			PersonContactId = Context.TryParseLong("PersonReference_ContactReferenceId").ZeroIsNull(),
			FirmContactId = Context.TryParseLong("FirmReference_ContactReferenceId").ZeroIsNull(),
			AttorneyContactId = Context.TryParseLong("AttorneyReference_ContactReferenceId").ZeroIsNull(),
			Created_At = Context.Created_At("createdat"),
			Updated_At = Context.Updated_At("updatedat"),
		};
	}
	/// <summary>
	/// Produces an asynchronous sequence of every <see cref="MatterParticipatingContact_OtherParty"/> record found in the specified CasePeer .sqlite file.
	/// </summary>
	/// <param name="ConnectionString">The connection string for the CasePeer database.</param>
	/// <param name="ConnectionType">The type of connection being used for the .sqlite database.</param>
	/// <returns>A sequence of <see cref="MatterParticipatingContact_OtherParty"/> records found in the provided database.</returns>
	public static IAsyncEnumerable<MatterParticipatingContact_OtherParty> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// No ORDER BY, so the row order is whatever the database returns. Callers must not rely on
		// id order.
		const string Query =
			"""
			SELECT
				id,
				matterid,
				description,
				PersonReference_ContactReferenceId,
				FirmReference_ContactReferenceId,
				AttorneyReference_ContactReferenceId,
				createdat,
				updatedat
			FROM
				MatterParticipatingContact_OtherParty;
			""";
		// Enumeration is deferred until the caller iterates, and the token cancels the read.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
