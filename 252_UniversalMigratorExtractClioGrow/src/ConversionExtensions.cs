namespace UniversalMigrator.Extract.ClioGrow.Agents;

/// <summary>
/// File name extensions of the content the agents download.
/// </summary>
internal static class ConversionExtensions
{
	/// <summary>
	/// The extension of a document the service hands out converted to PDF.
	/// </summary>
	public const string DocumentFileForPdfExtension = ".pdf";
}
