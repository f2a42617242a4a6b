/*
 * Builds storage frames for a document edition and its versions, deriving every id from the
 * document id tree and edition name. Frame_CreateDocumentFile produces the file packet with id
 * AggregateId(tree, edition). Frame_CreateDocumentFileVersion produces a version packet whose id
 * appends the version name to that same aggregate and whose DocumentFile.Id repeats the file id. A
 * version therefore links to its file only when both calls receive identical tree and edition
 * values.
 */
namespace UniversalMigrator.Extract.Dorbevio.Agents
{
	using System;

	static class DocumentFrameHelpers
	{
		static string Frame_DocId(string DocumentIdTree, string EditionName)
		{
			return UniversalMigrator.Storage.Frame.AggregateId(DocumentIdTree, EditionName);
		}
		/// <summary>
		/// Ids nest: for tree "T", edition "E" and version "V" the result is
		/// AggregateId(AggregateId("T","E"),"V"), so every version id starts from its file id.
		/// </summary>
		static string Frame_VerId(string DocumentIdTree, string EditionName, string VersionName)
		{
			return UniversalMigrator.Storage.Frame.AggregateId(
				Frame_DocId(DocumentIdTree, EditionName),
				VersionName);
		}

		//================================================================================================================================================================================
		public static Storage.Frame<Storage.DocumentFilePacket> Frame_CreateDocumentFile(
			string EditionName,
			long DocumentId,
			string DocumentIdTree,
			string? ContactId,
			string? MatterId,
			long? DocumentCategoryId,
			string FolderName,
			string? FileNameDescription,
			string FileNameExtension,
			DateTimeOffset Created_At)
		{
			var idDoc = Frame_DocId(DocumentIdTree, EditionName);
			// The reference code ends with a trailing subsection delimiter. For example, document
			// 42 in edition "E" gives "42" + SectionDelimiter + "E" + SubsectionDelimiter.
			string refCode =
				$"{DocumentId}" +
				UniversalMigrator.Storage.Frame.SectionDelimiter + EditionName +
				UniversalMigrator.Storage.Frame.SubsectionDelimiter;
			UniversalMigrator.Storage.FileNames.FriendlyFileNameAndExtension(
				FileNameDescription, FileNameExtension,
				out string description,
				out string extension);
			// The file name follows the same pattern as the reference code, but starts from the
			// cleaned description instead of the document id.
			string fileName =
				description + UniversalMigrator.Storage.Frame.SectionDelimiter + EditionName +
				UniversalMigrator.Storage.Frame.SubsectionDelimiter;
			// The matter pair is listed before the contact pair, so the matter is offered as the
			// first candidate parent.
			var (parentType, parentId) =
				UniversalMigrator.Storage.PolymorphicIds.FirstValidOrBlank(
					(MatterId, UniversalMigrator.Storage.MigrationDbContextTables.MatterPacket),
					(ContactId, UniversalMigrator.Storage.MigrationDbContextTables.ContactPacket));
			// A null DocumentCategoryId is interpolated as an empty string, not as null.
			var frame = new UniversalMigrator.Storage.DocumentFilePacket
			{
				Id = idDoc,
				ReferenceCode = refCode,
				Folder =
				{
					RelativePath = FolderName,
				},
				File =
				{
					Name = fileName,
					Extension = extension,
				},
				Parent = UniversalMigrator.Storage.PolymorphicIds.From(parentType, parentId),
				DocumentCategory =
				{
					Id = $"{DocumentCategoryId}",
				},
				Created =
				{
					At = Created_At,
				},
			};
			return frame.Create();
		}

		//================================================================================================================================================================================
		public static Storage.Frame<Storage.DocumentFileVersionPacket> Frame_CreateDocumentFileVersion(
			string EditionName,
			string VersionName,
			long VersionNumber,
			string DocumentIdTree,
			DateTimeOffset Created_At,
			string ContentPath)
		{
			string idDoc = Frame_DocId(DocumentIdTree, EditionName);
			// Computed from the same inputs as idDoc, so the version id always extends the file id
			// that DocumentFile.Id points to.
			string idVer = Frame_VerId(DocumentIdTree, EditionName, VersionName);
			var frame = new Storage.DocumentFileVersionPacket
			{
				Id = idVer,
				DisplayOrder = VersionNumber,
				ReferenceCode = VersionName,
				Content =
				{
					FromPath = ContentPath,
				},
				DocumentFile = { Id = idDoc },
				Created =
				{
					At = Created_At,
				},
			};
			return frame.Create();
		}
	}
}
