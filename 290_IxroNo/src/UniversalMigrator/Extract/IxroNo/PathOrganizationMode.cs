namespace UniversalMigrator.Extract.IxroNo;

/// <summary>
/// How the IxroNo extractors lay out the exported files under a matter: the documents alone, under
/// their category, under their folder path, or both in either order.
/// </summary>
public enum PathOrganizationMode
{
	Default,
	Category,
	CategoryPath,
	Path,
	PathCategory,
	// A mode that the NetDocuments extractor's settings name and the list above lacks: by cabinet,
	// then date, then matter.
	CabinetDateMatter,
	// The names that the desktop form and the agent options use for the modes above.
	ByDocument = Default,
	ByCategoryByDocument = Category,
	ByCategoryByFolderByDocument = CategoryPath,
	ByFolderByDocument = Path,
	ByFolderByCategoryByDocument = PathCategory,
	Matter_Document_Filename = Default,
}
