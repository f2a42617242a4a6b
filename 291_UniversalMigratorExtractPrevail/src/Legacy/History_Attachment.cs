/*
 * Lists history attachments by running the HISTORY.ATTACHMENT query through
 * LegacyParser.ListAsync, with HistoryParser handling each row. ListAsync then copies every parsed
 * Attachment into a new History_Attachment, so callers get the derived record type.
 */
using System.Data;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;


internal record History_Attachment : Attachment, IEquatable<History_Attachment>
{
	/// <summary>
	/// The parser builds base Attachment instances, and a downcast of those would fail at runtime,
	/// so each field is copied into a new History_Attachment.
	/// </summary>
	public static IAsyncEnumerable<History_Attachment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> ListInternalAsync(ConnectionString, ConnectionType, Token).Select(x => new History_Attachment
		{
			Id = x.Id,
			ParentId = x.ParentId,
			FileName = x.FileName,
			IsArchived = x.IsArchived,
			IsEmail = x.IsEmail
		});

	/// <summary>
	/// Reads HISTORY.IS_EMAIL as a bool for the IsEmail flag, unlike the ledger variant, which
	/// passes no such delegate.
	/// </summary>
	private static Attachment HistoryParser(DataReaderParserContext Context)
		=> Parser(Context, HISTORY.ATTACHMENT_LIST, x => x.DataReader.ParseBool(HISTORY.IS_EMAIL));

	private static IAsyncEnumerable<Attachment> ListInternalAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
	{
		var q = HISTORY.ATTACHMENT;
		return LegacyParser.ListAsync<Attachment>(ConnectionString, ConnectionType, HistoryParser, q, Token);
	}
}
