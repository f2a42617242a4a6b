// Stands in for IronPdf.PdfDocument (IronPdf, paid, not served). The library's PDF renderer is not
// here, so opening a document fails with NotSupportedException; callers record that per page.
using IronSoftware.Drawing;

namespace IronPdf;

public sealed class PdfDocument : IDisposable
{
	private const string NotAvailable = "IronPdf is not part of this build: PDF pages cannot be rendered.";

	public PdfDocument(string PdfFilePath) => throw new NotSupportedException(NotAvailable);

	public PdfDocument(string PdfFilePath, string? Password, string? OwnerPassword, Rendering.ChangeTrackingModes TrackChanges) => throw new NotSupportedException(NotAvailable);

	public int PageCount => throw new NotSupportedException(NotAvailable);

	public AnyBitmap PageToBitmap(int PageIndex, int DPI) => throw new NotSupportedException(NotAvailable);

	public void Dispose()
	{
	}
}
