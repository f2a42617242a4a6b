using System.Net.Mail;

namespace UniversalMigrator.Extract.Galnonix.Agents;

// Part-local until System.Extensions carries ParseValue.AsEmailAddresses, which other parts call
// too; declared in this namespace, so the agents here keep taking this one without ambiguity.
internal static class ParseValueExtensions
{
	public static EmailAddressesParserContext AsEmailAddresses(this ParseValue This) => new(This);
}

internal readonly record struct EmailAddressesParserContext(ParseValue Input)
{
	/// <summary>
	/// The addresses in the text (several separated by commas), or null when the text is blank or
	/// does not read as addresses.
	/// </summary>
	public ImmutableArray<MailAddress>? TryGetValue()
	{
		ImmutableArray<MailAddress>? Result = null;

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
