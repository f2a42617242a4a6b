// Stands in for StringTokenFormatter (not served here): parsing a template into its text and token
// segments, and filling its tokens from the properties of an object.
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using StringTokenFormatter.Impl;

namespace StringTokenFormatter;

/// <summary>
/// Reads templates written with the syntax of <see cref="StringTokenFormatterSettings.Default"/>
/// and fills them.
/// </summary>
public class InterpolatedStringResolver
{
	public static InterpolatedStringResolver Default { get; } = new(StringTokenFormatterSettings.Default);

	private readonly Regex Tokens;

	public InterpolatedStringResolver(StringTokenFormatterSettings Settings)
	{
		var Start = Regex.Escape(Settings.Syntax.Start);
		var End = Regex.Escape(Settings.Syntax.End);
		Tokens = new Regex($"{Start}(?<Token>(?:(?!{End}|{Start}).)+){End}");
	}

	/// <summary>
	/// Splits the template into text and tokens, e.g. "a {B} c" gives "a ", the token B and " c".
	/// A marker without its partner stays text.
	/// </summary>
	public InterpolatedString Interpolate(string Template)
	{
		var Segments = new List<InterpolatedStringSegment>();
		var Index = 0;

		foreach (Match Match in Tokens.Matches(Template))
		{
			if (Match.Index > Index)
				Segments.Add(new InterpolatedStringLiteralSegment(Template[Index..Match.Index]));

			Segments.Add(new InterpolatedStringTokenOnlySegment(Match.Groups["Token"].Value));
			Index = Match.Index + Match.Length;
		}

		if (Index < Template.Length)
			Segments.Add(new InterpolatedStringLiteralSegment(Template[Index..]));

		return new InterpolatedString(Segments);
	}

	/// <summary>
	/// The template with each token replaced by the public property of that name (ignoring case)
	/// of <paramref name="Values"/>; a null value gives "". A token that names no property throws.
	/// </summary>
	public string FromObject(InterpolatedString Template, object Values)
	{
		var Builder = new StringBuilder();

		foreach (var Segment in Template.Segments)
		{
			if (Segment is InterpolatedStringTokenOnlySegment Token)
			{
				var Property = Values.GetType().GetProperty(Token.Token, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
					?? throw new KeyNotFoundException($"The token '{Token.Token}' has no value.");

				Builder.Append(Property.GetValue(Values));
			}
			else if (Segment is InterpolatedStringLiteralSegment Literal)
			{
				Builder.Append(Literal.Text);
			}
		}

		return Builder.ToString();
	}
}
