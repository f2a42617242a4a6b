namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Association between a <see cref="Matter"/> and a recorded "other plaintiff" <see cref="Contact"/>.
/// </summary>
/// <remarks>
/// Maps directly to the undocumented legacy table MatterParticipatingContact_OtherPlaintiff.
/// </remarks>
internal partial record MatterParticipatingContact_OtherPlaintiff : MatterParticipatingContact
{
}

partial record MatterParticipatingContact_OtherPlaintiff
{
	/// <summary>
	/// Adds nothing to the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder);
	}
}

partial record MatterParticipatingContact_OtherPlaintiff
{
	/// <summary>
	/// The person reference is read from ReferenceForPerson_ContactReferenceId, the name this table
	/// uses. The firm and attorney columns share names with the sibling tables. Zero becomes null
	/// for each reference.
	/// </summary>
	static MatterParticipatingContact_OtherPlaintiff Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.Id("id"),
			MatterId = Context.MatterId("matterid"),
			Description = Context.Description("description"),
			PersonContactId = Context.TryParseLong("ReferenceForPerson_ContactReferenceId").ZeroIsNull(),
			FirmContactId = Context.TryParseLong("FirmReference_ContactReferenceId").ZeroIsNull(),
			AttorneyContactId = Context.TryParseLong("AttorneyReference_ContactReferenceId").ZeroIsNull(),
			Created_At = Context.Created_At("createdat"),
			Updated_At = Context.Updated_At("updatedat"),
		};
	}
	/// <summary>
	/// Produces an asynchronous sequence of every <see cref="MatterParticipatingContact_OtherPlaintiff"/> record found in the specified CasePeer .sqlite file.
	/// </summary>
	/// <param name="ConnectionString">The connection string for the CasePeer database.</param>
	/// <param name="ConnectionType">The type of connection being used for the .sqlite database.</param>
	/// <returns>A sequence of <see cref="MatterParticipatingContact_OtherPlaintiff"/> records found in the provided database.</returns>
	public static IAsyncEnumerable<MatterParticipatingContact_OtherPlaintiff> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// No ORDER BY, so row order is left to the database. The selected column names must match
		// what the parser reads.
		const string Query =
			"""
			SELECT
				id,
				matterid,
				description,
				ReferenceForPerson_ContactReferenceId,
				FirmReference_ContactReferenceId,
				AttorneyReference_ContactReferenceId,
				createdat,
				updatedat
			FROM
				MatterParticipatingContact_OtherPlaintiff;
			""";
		// The query runs lazily when the sequence is enumerated, and the token can stop it.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
