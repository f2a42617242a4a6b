using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// Reads activity mime attachments; the include settings below are set at construction and are the
/// only members this type adds.
/// </summary>
internal class CommunicationDocumentFileAgent :
	QueryAgent<ActivityMimeAttachmentJson, Include_Any>
{
	#region Constructors

	#endregion

	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
}
