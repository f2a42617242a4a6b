// Stands in for Aspose.Pdf.Document, Page and PageCollection (Aspose.PDF, paid, not to be used
// here). The library is not here, so opening a document fails with NotSupportedException.
namespace Aspose.Pdf;

public sealed class Document : IDisposable
{
	internal const string NotAvailable = "Aspose.PDF is not part of this build: PDF pages cannot be rendered.";

	public Document(string Filename) => throw new NotSupportedException(NotAvailable);

	public PageCollection Pages => throw new NotSupportedException(NotAvailable);

	public void Dispose()
	{
	}
}

public sealed class PageCollection
{
	private PageCollection()
	{
	}

	public int Count => throw new NotSupportedException(Document.NotAvailable);

	public Page this[int Index] => throw new NotSupportedException(Document.NotAvailable);
}

public sealed class Page
{
	private Page()
	{
	}
}
