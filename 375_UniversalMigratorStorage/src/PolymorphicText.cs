/*
 * Keeps a piece of text in plain and HTML forms, with static factories that build both from
 * Markdown, RTF, HTML or plain input using Markdig, RtfPipe and HtmlAgilityPack. Either form may
 * be empty; GetText and GetHtml fill a blank one by converting the other on demand.
 */
using HtmlAgilityPack;

namespace UniversalMigrator.Storage;

public class PolymorphicText : OwnedMember
{
	public String Text { get; set; } = "";
	public String Html { get; set; } = "";

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Text);
	}

	public static PolymorphicText FromMarkdown(String Md)
	{
		Md = Md ?? "";
		var Html = Markdig.Markdown.ToHtml(Md);
		var Text = Markdig.Markdown.ToPlainText(Md);
		return FromHtmlText(Html, Text);
	}
	
	public static PolymorphicText FromRtf(String Rtf)
	{
		var Html = "";
		var Text = "";
		// Each RTF conversion fails on its own into an empty string, and FromHtmlText then derives
		// the text from the HTML if that conversion worked.
		if (Rtf != null)
		{
			try { Html = RtfPipe.RtfConvert.ToHtml(Rtf); }
			catch(Exception ex) { ex.Ignore(); }
			try { Text = RtfPipe.RtfConvert.ToText(Rtf); }
			catch(Exception ex) { ex.Ignore(); }
		}
		return FromHtmlText(Html, Text);
	}

	public static PolymorphicText FromHtmlText(String Html, String Text)
	{
		Html = Html ?? "";
		Text = Text ?? "";
		if (Text.IsBlank()) Text = HtmlAgilityPack.Convert.FromHtmlToTxt(Html);
		return new PolymorphicText { Html = Html, Text = Text };
	}

	public static PolymorphicText FromHtml(String Input)
	{
		return new PolymorphicText { Html = Input ?? "", Text = HtmlAgilityPack.Convert.FromHtmlToTxt(Input) };
	}
	public static PolymorphicText FromHtmlOrText(String Input, Boolean IsHtml)
	{
		if (IsHtml) return FromHtml(Input);
		return FromText(Input);
	}

	public static PolymorphicText FromHtmlOrText(String Input)
	{
		// HTML is detected only by a leading '<' with no trimming, so "<p>hi</p>" is HTML while "
		// <p>" or "a<b" are plain text.
		var IsHtml = (Input ?? "").StartsWith("<", StringComparison.InvariantCultureIgnoreCase);
		return FromHtmlOrText(Input, IsHtml);
	}

	public static PolymorphicText FromText(String Input)
	{
		// Html stays empty; GetHtml builds it later from Text.
		return new PolymorphicText { Text = Input ?? "" };
	}

	public Boolean IsBlank()
	{
		return Text.IsBlank() && Html.IsBlank();
	}
	public Boolean IsNotBlank()
	{
		return Text.IsNotBlank() || Html.IsNotBlank();
	}

	public String GetText()
	{
		var Output = Text;
		if (Output.IsBlank()) Output = HtmlAgilityPack.Convert.FromHtmlToTxt(Html);
		return Output;
	}

	public String GetHtml(HtmlNewLine NewLine)
	{
		var Output = Html;
		if (Output.IsBlank()) Output = HtmlAgilityPack.Convert.FromTxtToHtml(Text, NewLine);
		return Output;
	}
}
