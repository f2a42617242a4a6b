using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

/// <summary>
/// Attachment row that belongs to an evidence entry; it gives evidence attachments a distinct record
/// type, as the history and medical attachments have.
/// </summary>
internal record Evidence_Attachment : Attachment
{
	public static IAsyncEnumerable<Evidence_Attachment> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<Attachment>(ConnectionString, ConnectionType, EvidenceParser, EVIDENCE.ATTACHMENT, Token).Select(x => new Evidence_Attachment
		{
			Id = x.Id,
			ParentId = x.ParentId,
			FileName = x.FileName,
			IsArchived = x.IsArchived,
			IsEmail = x.IsEmail
		});

	private static Attachment EvidenceParser(DataReaderParserContext Context)
		=> Parser(Context, EVIDENCE.ATTACHMENT_LIST, default);
}
