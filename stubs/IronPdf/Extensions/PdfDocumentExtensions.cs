// The project's own helper around IronPdf (paid, not served), kept with its stand-in.
using IronSoftware.Drawing;

namespace IronPdf.Extensions;

public static class PdfDocumentExtensions
{
	/// <summary>
	/// The bitmaps of the given pages (zero-based), in order, each rendered on its own at the given
	/// resolution.
	/// </summary>
	public static IEnumerable<AnyBitmap> ToBitmapSafe(this PdfDocument This, int[] PageIndexes, int DPI)
	{
		foreach (var PageIndex in PageIndexes)
			yield return This.PageToBitmap(PageIndex, DPI);
	}
}
