using System.Net.Mail;

namespace UniversalMigrator.Transform.Email;

// Part-local until System.Extensions carries ParseValue.AsEmailAddresses, which other parts call
// too (018 holds a part-local one with TryGetValue); declared in this namespace, so the extractors
// here take this one without ambiguity.
internal static class ParseValueExtensions
{
	public static EmailAddressesParserContext AsEmailAddresses(this ParseValue This) => new(This);
}

internal readonly record struct EmailAddressesParserContext(ParseValue Input)
{
	/// <summary>
	/// The addresses in the text (several separated by commas); none when the text is blank or
	/// does not read as addresses.
	/// </summary>
	public ImmutableArray<MailAddress> GetValue()
	{
		ImmutableArray<MailAddress> Result = [];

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
}
