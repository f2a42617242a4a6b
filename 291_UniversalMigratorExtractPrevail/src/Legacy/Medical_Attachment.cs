/*
 * Streams medical attachment rows. ListInternalAsync runs SqlListMedicalAttachments through
 * LegacyParser with MedicalParser, which builds base Attachment values, and ListAsync projects
 * each of them into a Medical_Attachment.
 */
using System.Data;
using UniversalMigrator.Extract.Prevail.Legacy.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy
{
	internal record Medical_Attachment : Attachment
	{
		public static IAsyncEnumerable<Medical_Attachment> ListAsync(
			String ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default)
		{
			// Only Id, ParentId, FileName, IsArchived and IsEmail are copied across, one item at a
			// time as the stream is enumerated.
			return ListInternalAsync(ConnectionString, ConnectionType, Token)
			      .Select(x => new Medical_Attachment
			       {
				       Id = x.Id,
				       ParentId = x.ParentId,
				       FileName = x.FileName,
				       IsArchived = x.IsArchived,
				       IsEmail = x.IsEmail
			       });
		}

		private static Attachment MedicalParser(DataReaderParserContext Context)
		{
			// Passes the medical attachment name resource and a default third argument to the
			// shared Attachment parser.
			return Parser(Context, Resources.MedicalAttachmentName, default);
		}

		private static IAsyncEnumerable<Attachment> ListInternalAsync(
			String ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token)
		{
			var Sql = Resources.SqlListMedicalAttachments;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, MedicalParser, Sql, Token);
		}
	}
}
