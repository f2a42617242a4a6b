using UniversalMigrator.Agents;

using UniversalMigrator.Extract.ZalroRio.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

/// <summary>
/// Holds the include switches and caches for converting document files and their related
/// communications, versions, notes and custom field values.
/// </summary>
class DocumentFileAgent : Agent<DocumentFile, Include_Any>
{
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
	public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
	public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }
	public required DocumentFileCategoryCache DocumentFileCategoryCache { protected get; init; }
	/// <summary>
	/// Folder lookups come from this cache rather than per-record queries.
	/// </summary>
	public required DocumentFolderCache Folders { protected get; init; }
	public required DocumentStatusCache DocumentStatusCache { protected get; init; }
}
