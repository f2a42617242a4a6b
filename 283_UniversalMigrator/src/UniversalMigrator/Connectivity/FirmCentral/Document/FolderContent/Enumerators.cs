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
}

public enum ContentItemType
{
	Unknown,
	UserDocuments,
	LegalForms,
	LegalResearch,
	Shortcuts,
}
