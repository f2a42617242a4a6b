// Stand-in for Telerik.Windows.Documents.FormatProviders.Html.HtmlFormatProvider (Telerik UI for WPF,
// not served): writes the text of a RadDocument's body as one HTML page — a <p> per paragraph (also
// inside block containers), span text encoded, a line break as <br />, a page break as a <br /> that
// starts a new printed page. Images and formatting are not written; headers, footers, comments and
// notes are documents of their own and are left out.
using System.Net;
using System.Text;
using Telerik.Windows.Documents.Model;

namespace Telerik.Windows.Documents.FormatProviders.Html;

public class HtmlFormatProvider
{
    public HtmlExportSettings ExportSettings { get; set; } = new HtmlExportSettings();

    public string Export(RadDocument Document)
    {
        var Html = new StringBuilder("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"utf-8\" />\r\n</head>\r\n<body>\r\n");
        foreach (var Section in Document.Sections)
            AppendBlocks(Html, Section.Blocks);
        return Html.Append("</body>\r\n</html>\r\n").ToString();
    }

    static void AppendBlocks(StringBuilder Html, BlockCollection Blocks)
    {
        foreach (var Block in Blocks)
        {
            if (Block is BlockContainerBase Container)
                AppendBlocks(Html, Container.Blocks);
            else if (Block is Paragraph Paragraph)
            {
                Html.Append("<p>");
                foreach (var Inline in Paragraph.Children)
                {
                    if (Inline is Span Span)
                        Html.Append(WebUtility.HtmlEncode(Span.Text));
                    else if (Inline is Break Break)
                        Html.Append(Break.BreakType == BreakType.PageBreak ? "<br style=\"page-break-after: always\" />" : "<br />");
                }
                Html.Append("</p>\r\n");
            }
        }
    }
}
