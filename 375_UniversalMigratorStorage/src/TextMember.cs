/*
 * Stores rich text as both plain text and HTML, built from Markdown, RTF, HTML or plain input.
 * Markdown and RTF pass through FromHtmlText, which fills in a blank text from the HTML. On read,
 * GetText and GetHtml derive whichever form is blank from the other, so one filled form is enough.
 */
using HtmlAgilityPack;
using Markdig;
using RtfPipe;
using Convert = HtmlAgilityPack.Convert;

namespace UniversalMigrator.Storage;

public class TextMember
	: OwnedMember
{
	public string Text { get; set; } = string.Empty;
	public string Html { get; set; } = string.Empty;

	public static TextMember FromMarkdown(string? Md)
	{
		var Input = Md ?? string.Empty;

		var Html = Markdig.Markdown.ToHtml(Input);
		var Text = Markdig.Markdown.ToPlainText(Input);
		return FromHtmlText(Html, Text);
	}

	/// <summary>
	/// A null input, or a conversion that fails, leaves that form empty. Each conversion fails on
	/// its own, so the HTML survives a failed text conversion and FromHtmlText then derives the
	/// text from it.
	/// </summary>
	public static TextMember FromRtf(string? Rtf)
	{
		var Html = string.Empty;
		var Text = string.Empty;
		if (Rtf is not null)
		{
			try
			{
				Html = RtfConvert.ToHtml(Rtf);
			} catch (Exception Exception)
			{
				Exception.Ignore();
			}

			try
			{
				Text = RtfConvert.ToText(Rtf);
			} catch (Exception Exception)
			{
				Exception.Ignore();
			}
		}

		return FromHtmlText(Html, Text);
	}

	public static TextMember FromHtmlText(string? Html, string? Text)
	{
		Html = Html ?? string.Empty;
		Text = Text ?? string.Empty;
		// Text is derived from the HTML only when it is blank, so a supplied text always wins.
		if (Text.IsBlank())
		{
			Text = Convert.FromHtmlToTxt(Html);
		}

		return new TextMember
		{
			Html = Html,
			Text = Text,
		};
	}

	public static TextMember FromHtml(string? Input)
		=> new()
		{
			Html = Input ?? string.Empty,
			Text = Convert.FromHtmlToTxt(Input),
		};

	public static TextMember FromHtmlOrText(string? Input, bool IsHtml)
	{
		if (IsHtml) return FromHtml(Input);
		return FromText(Input);
	}

	public static TextMember FromHtmlOrText(string? Input)
	{
		// Only input that starts exactly with "<HTML>", in any case, counts as HTML; leading
		// spaces or a doctype make it plain text.
		var IsHtml = Input?.StartsWith(@"<HTML>", StringComparison.InvariantCultureIgnoreCase) is true;
		return FromHtmlOrText(Input, IsHtml);
	}

	public static TextMember FromText(string? Input)
		=> new() { Text = Input ?? string.Empty };

	public bool IsBlank()
		=> Text.IsBlank() && Html.IsBlank();

	public bool IsNotBlank()
		=> Text.IsNotBlank() || Html.IsNotBlank();

	public string GetText()
	{
		var Output = Text;
		if (Output.IsBlank())
		{
			Output = Convert.FromHtmlToTxt(Html);
		}

		return Output;
	}

	public string GetHtml(HtmlNewLine NewLine)
	{
		var Output = Html;
		if (Output.IsBlank())
		{
			Output = Convert.FromTxtToHtml(Text, NewLine);
		}

		return Output;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Text);
}
