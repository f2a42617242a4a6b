// Stand-in for Telerik.Documents.Flow.FormatProviders.Html.HtmlFormatProvider (Telerik Document
// Processing, not served): writes the flow model as one HTML page — a <p> per paragraph (alignment,
// spacing after), a styled <span> per run, <a> for hyperlinks, images embedded as data URIs. Footers
// belong to pages and are left out, as HTML has none. The timeout is accepted; the export does not stop
// early.
using System.Globalization;
using System.Net;
using System.Text;
using Telerik.Documents.Flow.Model;
using Telerik.Documents.Flow.Model.Fields;
using Telerik.Documents.Flow.Model.Shapes;
using Telerik.Documents.Flow.Model.Styles;

namespace Telerik.Documents.Flow.FormatProviders.Html;

public class HtmlFormatProvider
{
    public HtmlExportSettings ExportSettings { get; set; } = new HtmlExportSettings();

    public string Export(RadFlowDocument Document, TimeSpan? Timeout)
    {
        var Html = new StringBuilder("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"utf-8\" />\r\n</head>\r\n<body>\r\n");
        foreach (var Section in Document.Sections)
            foreach (var Block in Section.Blocks)
                if (Block is Paragraph Paragraph)
                    AppendParagraph(Html, Paragraph);
        return Html.Append("</body>\r\n</html>\r\n").ToString();
    }

    static void AppendParagraph(StringBuilder Html, Paragraph Paragraph)
    {
        Html.Append("<p style=\"margin: 0 0 ").Append(Paragraph.Spacing.AutomaticSpacingAfter ? "14pt" : "0").Append(" 0");
        if (Paragraph.TextAlignment != Alignment.Left)
            Html.Append("; text-align: ").Append(Paragraph.TextAlignment == Alignment.Center ? "center" : "right");
        Html.Append("\">");

        foreach (var Inline in Paragraph.Inlines)
        {
            switch (Inline)
            {
                case Run Run:
                    Html.Append("<span style=\"font-size: ").Append(Points(Run.FontSize)).Append("pt; color: #")
                        .Append(ColorHex.Of(Run.ForegroundColor)).Append("\">")
                        .Append(WebUtility.HtmlEncode(Run.Text)).Append("</span>");
                    break;
                case Hyperlink Link:
                    Html.Append("<a href=\"").Append(WebUtility.HtmlEncode(Link.IsAnchor ? "#" + Link.Uri : Link.Uri)).Append('"');
                    if (Link.ToolTip != null)
                        Html.Append(" title=\"").Append(WebUtility.HtmlEncode(Link.ToolTip)).Append('"');
                    Html.Append('>').Append(WebUtility.HtmlEncode(Link.Text)).Append("</a>");
                    break;
                case ImageInline Image when Image.Image.ImageSource != null:
                    var Source = Image.Image.ImageSource;
                    Html.Append("<img src=\"data:image/").Append(Source.Extension == "jpg" ? "jpeg" : Source.Extension)
                        .Append(";base64,").Append(Convert.ToBase64String(Source.Data))
                        .Append("\" width=\"").Append(Math.Round(Image.Image.Width).ToString(CultureInfo.InvariantCulture))
                        .Append("\" height=\"").Append(Math.Round(Image.Image.Height).ToString(CultureInfo.InvariantCulture))
                        .Append("\" />");
                    break;
            }
        }
        Html.Append("</p>\r\n");
    }

    /// <summary>Device-independent pixels to points (3/4).</summary>
    static string Points(double Dip) => Math.Round(Dip * 0.75, 2).ToString(CultureInfo.InvariantCulture);
}
