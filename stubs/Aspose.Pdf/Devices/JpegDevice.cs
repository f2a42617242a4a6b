// Stands in for Aspose.Pdf.Devices.JpegDevice and Resolution (Aspose.PDF, paid, not to be used
// here). No page can be opened without the library, so nothing is ever rendered.
namespace Aspose.Pdf.Devices;

public sealed class Resolution(int Value)
{
	public int Value { get; } = Value;
}

public sealed class JpegDevice(Resolution Resolution)
{
	public Resolution Resolution { get; } = Resolution;

	public void Process(Page Page, string OutputFileName) => throw new NotSupportedException(Document.NotAvailable);
}
