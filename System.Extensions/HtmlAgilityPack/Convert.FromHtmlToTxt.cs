using System.Text;
using System.Text.RegularExpressions;

namespace HtmlAgilityPack;

/// <summary>
/// The project's own conversions between HTML and plain text, kept in the HtmlAgilityPack namespace;
/// the package does the parsing.
/// </summary>
public static partial class Convert
{
	static readonly HashSet<string> Skipped = new(StringComparer.OrdinalIgnoreCase)
	{
		"head", "script", "style", "title", "noscript", "template"
	};

	static readonly HashSet<string> Blocks = new(StringComparer.OrdinalIgnoreCase)
	{
		"address", "article", "aside", "blockquote", "dd", "div", "dl", "dt", "fieldset", "figcaption", "figure",
		"footer", "form", "h1", "h2", "h3", "h4", "h5", "h6", "header", "hr", "li", "main", "nav", "ol", "p",
		"pre", "section", "table", "tr", "ul"
	};

	static readonly Regex Whitespace = new(@"\s+");

	/// <summary>
	/// The text a reader sees: entities decoded, runs of white space as one space (kept inside
	/// &lt;pre&gt;), each block element and &lt;br&gt; on a line of its own, table cells split by a
	/// tab; head, script and style are left out. Lines end in "\r\n"; null or blank gives "".
	/// </summary>
	public static string FromHtmlToTxt(this string? Html)
	{
		if (string.IsNullOrWhiteSpace(Html))
		{
			return "";
		}

		var Document = new HtmlDocument();
		Document.LoadHtml(Html);

		var Lines = new List<string>();
		var Line = new StringBuilder();
		Append(Document.DocumentNode, Lines, Line, false);
		EndLine(Lines, Line, false);

		return string.Join("\r\n", Lines);
	}

	static void Append(HtmlNode Node, List<string> Lines, StringBuilder Line, bool Pre)
	{
		switch (Node.NodeType)
		{
			case HtmlNodeType.Comment:
				return;
			case HtmlNodeType.Text:
				var Value = HtmlEntity.DeEntitize(((HtmlTextNode)Node).Text);
				if (Pre)
				{
					// Line ends inside <pre> are kept as lines.
					var Parts = Value.ReplaceLineEndings("\n").Split('\n');
					for (int i = 0; i < Parts.Length; i++)
					{
						if (i > 0)
						{
							EndLine(Lines, Line, true);
						}
						Line.Append(Parts[i]);
					}
				}
				else
				{
					Value = Whitespace.Replace(Value, " ");
					// No blank at the start of a line, and none doubled across two text nodes.
					if (Line.Length == 0 || char.IsWhiteSpace(Line[^1]))
					{
						Value = Value.TrimStart();
					}
					Line.Append(Value);
				}
				return;
		}

		if (Skipped.Contains(Node.Name))
		{
			return;
		}

		if (Node.Name.Equals("br", StringComparison.OrdinalIgnoreCase))
		{
			EndLine(Lines, Line, true);
			return;
		}

		var IsCell = Node.Name.Equals("td", StringComparison.OrdinalIgnoreCase) || Node.Name.Equals("th", StringComparison.OrdinalIgnoreCase);
		if (IsCell && Line.ToString().Trim().Length > 0)
		{
			TrimEnd(Line);
			Line.Append('\t');
		}

		var IsBlock = Blocks.Contains(Node.Name);
		if (IsBlock)
		{
			EndLine(Lines, Line, false);
		}

		var IsPre = Pre || Node.Name.Equals("pre", StringComparison.OrdinalIgnoreCase);
		foreach (var Child in Node.ChildNodes)
		{
			Append(Child, Lines, Line, IsPre);
		}

		if (IsBlock)
		{
			EndLine(Lines, Line, false);
		}
	}

	/// <summary>
	/// Closes the current line. A line break always gives a line, even an empty one; the edge of a
	/// block only closes a line that holds text.
	/// </summary>
	static void EndLine(List<string> Lines, StringBuilder Line, bool Break)
	{
		TrimEnd(Line);
		if (Break || Line.Length > 0)
		{
			Lines.Add(Line.ToString());
		}
		Line.Clear();
	}

	static void TrimEnd(StringBuilder Line)
	{
		while (Line.Length > 0 && char.IsWhiteSpace(Line[^1]))
		{
			Line.Length--;
		}
	}
}
