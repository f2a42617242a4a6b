using System.Net;

namespace HtmlAgilityPack;

/// <summary>
/// How line breaks of a plain text are written in HTML.
/// </summary>
public enum HtmlNewLine
{
	/// <summary>Each line break becomes &lt;br /&gt;.</summary>
	Br,

	/// <summary>Each line becomes a paragraph, &lt;p&gt;…&lt;/p&gt;.</summary>
	Paragraph,
}

public static partial class Convert
{
	/// <summary>
	/// The text as HTML: special characters encoded, line breaks written as NewLine says; null or
	/// empty gives "".
	/// </summary>
	public static string FromTxtToHtml(this string? Text, HtmlNewLine NewLine = HtmlNewLine.Br)
	{
		if (string.IsNullOrEmpty(Text))
		{
			return "";
		}

		var Lines = Text.ReplaceLineEndings("\n").Split('\n').Select(WebUtility.HtmlEncode);

		return NewLine == HtmlNewLine.Paragraph
			? string.Concat(Lines.Select(x => $"<p>{x}</p>"))
			: string.Join("<br />", Lines);
	}
}
