namespace UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

public enum ContentFolderType
{
	/// <summary>
	/// Unknown is the zero default here, so it is a separate value from the explicit None member.
	/// </summary>
	Unknown,
	None,
	Subfolder,
	Matter,
	/// <summary>
	/// The kinds that the document walks and folder caches ask the folder listing for: a matter's
	/// own documents and its internal folders, the firm's client library, and the firm and library
	/// roots.
	/// </summary>
	MatterDocuments,
	Clientele,
	Internal,
	Firm,
	Library,
}

public enum ContentItemType
{
	Unknown,
	UserDocuments,
	LegalForms,
	LegalResearch,
	Shortcuts,
}
