// The text of these tables is not in this repository: the query texts and column names of the EDocs
// reader and the notes of its document agent. Each constant gives its own name.
namespace UniversalMigrator.Extract.EDocs.Legacy
{
	/// <summary>
	/// The column names that the records share.
	/// </summary>
	internal static class KnownColumnNames
	{
		public const string Archived = nameof(Archived);
		public const string ContactId = nameof(ContactId);
		public const string DefaultExtension = nameof(DefaultExtension);
		public const string Description = nameof(Description);
		public const string DocNumber = nameof(DocNumber);
		public const string FileSize = nameof(FileSize);
		public const string Key = nameof(Key);
		public const string LastUpdate = nameof(LastUpdate);
		public const string ParentId = nameof(ParentId);
		public const string Path = nameof(Path);
		public const string ReferenceCode = nameof(ReferenceCode);
		public const string SecondaryExtensions = nameof(SecondaryExtensions);
		public const string Title = nameof(Title);
		public const string TypeDescription = nameof(TypeDescription);
		public const string VersionId = nameof(VersionId);
	}

	/// <summary>
	/// The column names of the document record.
	/// </summary>
	internal static class Document_Content
	{
		public const string AUTHOR_ID = nameof(AUTHOR_ID);
		public const string COMMENT = nameof(COMMENT);
		public const string CREATED_DATE_LOCAL = nameof(CREATED_DATE_LOCAL);
		public const string CREATED_TIME_LOCAL = nameof(CREATED_TIME_LOCAL);
		public const string DOCUMENT_CATEGORY_ID = nameof(DOCUMENT_CATEGORY_ID);
		public const string DOC_NUMBER = nameof(DOC_NUMBER);
		public const string EDITOR_ID = nameof(EDITOR_ID);
		public const string ENTITY_ID = nameof(ENTITY_ID);
		public const string FILE_TYPE_ID = nameof(FILE_TYPE_ID);
		public const string MATTER_ID = nameof(MATTER_ID);
		public const string NAME = nameof(NAME);
		public const string PATH_PART1 = nameof(PATH_PART1);
		public const string PATH_PART2 = nameof(PATH_PART2);
		public const string STATUS = nameof(STATUS);
		public const string TYPIST_ID = nameof(TYPIST_ID);
		public const string UPDATED_DATE_LOCAL = nameof(UPDATED_DATE_LOCAL);
		public const string UPDATED_TIME_LOCAL = nameof(UPDATED_TIME_LOCAL);
	}

	/// <summary>
	/// The column names of the file version record.
	/// </summary>
	internal static class Document_FileVersion
	{
		public const string AUTHOR_ID = nameof(AUTHOR_ID);
		public const string COMMENT = nameof(COMMENT);
		public const string DOC_NUMBER = nameof(DOC_NUMBER);
		public const string ENTITY_ID = nameof(ENTITY_ID);
		public const string REFERENCE_CODE = nameof(REFERENCE_CODE);
		public const string SUB_VERSION = nameof(SUB_VERSION);
		public const string TYPIST_ID = nameof(TYPIST_ID);
		public const string UPDATED_DATE_LOCAL = nameof(UPDATED_DATE_LOCAL);
		public const string UPDATED_TIME_LOCAL = nameof(UPDATED_TIME_LOCAL);
		public const string VERSION = nameof(VERSION);
	}

	/// <summary>
	/// The column names of the user, user category and membership records.
	/// </summary>
	internal static class Fields
	{
		public const string DISABLED = nameof(DISABLED);
		public const string EMAIL = nameof(EMAIL);
		public const string FAX = nameof(FAX);
		public const string FULL_NAME = nameof(FULL_NAME);
		public const string GROUP_ID = nameof(GROUP_ID);
		public const string Id = nameof(Id);
		public const string NETWORK_ID = nameof(NETWORK_ID);
		public const string PASSWORD = nameof(PASSWORD);
		public const string PHONE = nameof(PHONE);
		public const string PHONE_1 = nameof(PHONE_1);
		public const string RECORD_STATUS = nameof(RECORD_STATUS);
		public const string SUBJECT = nameof(SUBJECT);
		public const string USER_CATEGORY_ID = nameof(USER_CATEGORY_ID);
		public const string USER_ID = nameof(USER_ID);
		public const string USER_NAME = nameof(USER_NAME);
	}

	/// <summary>
	/// The query of the document record and its filter of deleted documents.
	/// </summary>
	internal partial record DocumentContent
	{
		public const string Parser_SelectDocContent = nameof(Parser_SelectDocContent);
		public const string Document_NOTDELETED = nameof(Document_NOTDELETED);
	}

	/// <summary>
	/// The query of the file version record and its filter of deleted versions.
	/// </summary>
	internal partial record DocumentFileVersion
	{
		public const string Parser_SelectFileVersion = nameof(Parser_SelectFileVersion);
		public const string FileVersion_NOTDELETED = nameof(FileVersion_NOTDELETED);
	}

}

namespace UniversalMigrator.Extract.EDocs.Agents
{
	/// <summary>
	/// The notes that the document agent writes on what it could not find.
	/// </summary>
	internal static class Strings
	{
		public const string ExtractedFromLegacyFile = nameof(ExtractedFromLegacyFile);
		public const string NoFileDirectory = nameof(NoFileDirectory);
		public const string NoFileExtension = nameof(NoFileExtension);
		public const string NoFileName = nameof(NoFileName);
		public const string NoFileVersions = nameof(NoFileVersions);
		public const string NoFolder = nameof(NoFolder);
		public const string NoNote = nameof(NoNote);
		public const string ViaFileVersion = nameof(ViaFileVersion);
	}
}
