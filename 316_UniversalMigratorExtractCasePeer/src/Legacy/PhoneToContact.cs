namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// An association between a <see cref="Contact"/> and a <see cref="PhoneData"/>.
/// </summary>
/// <remarks>
/// Maps directly to the undocumented legacy table PhoneToContact.
/// </remarks>
internal partial record PhoneToContact : LegacyRecord<long>
{
	/// <summary>
	/// A reference to a <see cref="Contact"/>.
	/// </summary>
	public required long ContactId { get; init; }
	/// <summary>
	/// A reference to a <see cref="PhoneData"/>.
	/// </summary>
	public required long PhoneId { get; init; }
}

partial record PhoneToContact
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

partial record PhoneToContact
{
	/// <summary>
	/// The contact is read from person_ContactReferenceId and the phone from
	/// Reference_PhoneReferenceId. Unlike the participant tables, PhoneId does not pass through
	/// ZeroIsNull, so a zero here is kept as zero.
	/// </summary>
	static PhoneToContact Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.Id("id"),
			ContactId = Context.ContactId("person_ContactReferenceId"),
			PhoneId = Context.TryParseLong("Reference_PhoneReferenceId"),
		};
	}
	/// <summary>
	/// Produces an asynchronous sequence of every <see cref="PhoneToContact"/> record found in the specified CasePeer .sqlite file.
	/// </summary>
	/// <param name="ConnectionString">The connection string for the CasePeer database.</param>
	/// <param name="ConnectionType">The type of connection being used for the .sqlite database.</param>
	/// <returns>A sequence of <see cref="PhoneToContact"/> records found in the provided database.</returns>
	public static IAsyncEnumerable<PhoneToContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// No ORDER BY, so the order of links is unspecified. The names must match the parser.
		const string Query =
			"""
			SELECT
				id,
				person_ContactReferenceId,
				Reference_PhoneReferenceId
			FROM
				PhoneToContact;
			""";
		// Deferred read; the token cancels enumeration.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
