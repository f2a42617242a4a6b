/*
 * Holds an extension method on PdfSharpCore pages that takes a page-rotation value.
 */
namespace UniversalMigrator.Extract.Dorbevio;

	internal static class PdfSharpExtensions
	{
		public static void ApplyRotation(this PdfSharpCore.Pdf.PdfPage This, UniversalMigrator.Extract.Dorbevio.Legacy.PageRotation Rotation)
		{
		}
	}
