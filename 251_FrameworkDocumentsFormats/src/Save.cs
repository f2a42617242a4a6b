/*
 * Shared saver instances grouped by the kind of source document. Documents save as HTML, fixed
 * documents as PDF, and flow documents as either HTML or PDF. Each instance is created once, when
 * its nested class is initialized. Callers reuse it, and the private setters mean it can only be
 * replaced from inside.
 */
namespace Framework.Documents.Formats {
    public static class Save {
        public static class FromDocument {
            public static HtmlRadDocumentSaver
            AsHtml { get; private set; } = new HtmlRadDocumentSaver();
        }
        public static class FromFixedDocument {
            public static PdfRadFixedDocumentSaver
            AsPdf { get; private set; } = new PdfRadFixedDocumentSaver();
        }
        public static class FromFlowDocument {
            public static HtmlRadFlowDocumentSaver
            AsHtml { get; private set; } = new HtmlRadFlowDocumentSaver();
            public static PdfRadFlowDocumentSaver
            AsPdf { get; private set; } = new PdfRadFlowDocumentSaver();
        }
    }
}
