namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal partial class DocumentFileAgent
{
	/// <summary>
	/// The item's name with the suffix put before a document's extension, e.g. "report.pdf" with
	/// "_2" gives "report_2.pdf"; a folder's name gets it at the end.
	/// </summary>
	private static string NameWithSuffix(FileSystemExportItem Item, string Suffix)
		=> Item is DocumentExportItem && Path.GetExtension(Item.Name) is { Length: > 0 } Extension
			? Path.GetFileNameWithoutExtension(Item.Name) + Suffix + Extension
			: Item.Name + Suffix;
}
