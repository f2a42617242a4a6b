using System.Collections;
using System.Net.Mail;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as e-mail addresses, several separated by commas, e.g. "a@b.com, C &lt;c@d.com&gt;".
	/// </summary>
	public static EmailAddressesParserContext AsEmailAddresses(this ParseValue This) => new(This);
}

/// <summary>
/// A text to be read as e-mail addresses; enumerating it gives the addresses, none when the text is
/// blank or does not read as addresses.
/// </summary>
public readonly record struct EmailAddressesParserContext(ParseValue Input) : IEnumerable<MailAddress>
{
	/// <summary>
	/// The addresses in the text (several separated by commas), or Default when the text is blank or
	/// does not read as addresses.
	/// </summary>
	public ImmutableArray<MailAddress>? TryGetValue(ImmutableArray<MailAddress>? Default = default)
	{
		var Result = Default;

		if (Input.Value.IsNotBlank())
		{
			try
			{
				var Addresses = new MailAddressCollection();
				Addresses.Add(Input.Value);
				Result = [.. Addresses];
			}
			catch (FormatException e)
			{
				e.Ignore();
			}
		}

		return Result;
	}

	/// <summary>
	/// The addresses in the text; none when the text is blank or does not read as addresses.
	/// </summary>
	public ImmutableArray<MailAddress> GetValue() => TryGetValue() ?? [];

	public IEnumerator<MailAddress> GetEnumerator() => ((IEnumerable<MailAddress>)GetValue()).GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
