/*
 * Lists ledger attachments by running the LEDGER.ATTACHMENT query through LegacyParser.ListAsync,
 * with LedgerParser handling each row. Each parsed Attachment is then copied into a new
 * Ledger_Attachment.
 */
using System.Data;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;


internal record Ledger_Attachment : Attachment, IEquatable<Ledger_Attachment>
{
	/// <summary>
	/// A field-by-field copy is needed because the rows arrive as base Attachment objects, which
	/// cannot be cast down to Ledger_Attachment.
	/// </summary>
	public static IAsyncEnumerable<Ledger_Attachment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> ListInternalAsync(ConnectionString, ConnectionType, Token).Select(x => new Ledger_Attachment
		{
			Id = x.Id,
			ParentId = x.ParentId,
			FileName = x.FileName,
			IsArchived = x.IsArchived,
			IsEmail = x.IsEmail
		});

	/// <summary>
	/// Passes null where the history parser passes its IS_EMAIL reader, so no email column is read
	/// for ledger attachments.
	/// </summary>
	private static Attachment LedgerParser(DataReaderParserContext Context)
		=> Parser(Context, LEDGER.ATTACHMENT_LIST, null);

	private static IAsyncEnumerable<Attachment> ListInternalAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
	{
		var q = LEDGER.ATTACHMENT;
		return LegacyParser.ListAsync<Attachment>(ConnectionString, ConnectionType, LedgerParser, q, Token);
	}
}
