using System.Text;

namespace RtfPipe;

/// <summary>
/// The project's own RTF conversions, kept in the RtfPipe namespace; the package does the parsing.
/// </summary>
public static class RtfConvert
{
	static RtfConvert()
	{
		// RTF text names Windows code pages, which .NET reads only through this provider.
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
	}

	/// <summary>
	/// The RTF document as HTML.
	/// </summary>
	public static string ToHtml(string Rtf) => RtfPipe.Rtf.ToHtml(Rtf);

	/// <summary>
	/// The text a reader sees in the RTF document (see HtmlAgilityPack.Convert.FromHtmlToTxt).
	/// </summary>
	public static string ToText(string Rtf) => HtmlAgilityPack.Convert.FromHtmlToTxt(ToHtml(Rtf));
}
