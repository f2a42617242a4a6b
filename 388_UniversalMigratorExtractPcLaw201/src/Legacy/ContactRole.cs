/*
 * Loads lookup rows from INDEX_XREF as ContactRole records. Parser turns the numeric REC_TYPE into
 * a role status and normalises the PARAGRAPH_KEY text into Subject, and LegacyParser.ListAsync
 * streams the records.
 */
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2014.Legacy;

internal record ContactRole : LegacyRecord<long>
{
	public required MatterParticipatingContactRoleStatus Status { get; init; }
	public required string ReferenceCode { get; init; }
	public required string Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	private static ContactRole Parser(DataReaderParserContext Context)
	{
		var lsType = Context.TryParseLong("REC_TYPE");
		// Only 0 and 2 are recognised. Any other value, such as 1, becomes Unknown rather than
		// failing.
		var status = lsType switch
		{
			0 => MatterParticipatingContactRoleStatus.Active,
			2 => MatterParticipatingContactRoleStatus.Deleted,
			_ => MatterParticipatingContactRoleStatus.Unknown,
		};

		// Replace changes every occurrence regardless of case, so "Intro.HTML" becomes
		// "Intro.htm".
		var subject = Context.TryParseString("PARAGRAPH_KEY", notNull: true)
			.Replace(".html", ".htm", StringComparison.InvariantCultureIgnoreCase);

		return new()
		{
			Id = Context.TryParseLong("LU_NO"),
			Status = status,
			ReferenceCode = Context.TryParseString("LU_CODE", notNull: true),
			Subject = subject,
		};
	}

	public static IAsyncEnumerable<ContactRole> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// Parser reads Id from the LU_NO column itself, not from the LU_NO_INDEX_XREF alias.
		var command = "SELECT LU_NO AS [LU_NO_INDEX_XREF], * FROM INDEX_XREF";

		return LegacyParser.ListAsync<ContactRole>(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: command,
			Token: Token
		);
	} // ListAsync()
}
