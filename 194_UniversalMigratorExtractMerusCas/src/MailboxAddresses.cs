using System.Diagnostics.CodeAnalysis;

namespace MimeKit;

/// <summary>
/// The mailboxes of an address header's text, those in groups too; MimeKit's own parser reads it.
/// </summary>
internal static class MailboxAddresses
{
	public static bool TryParse(string? Text, [NotNullWhen(true)] out List<MailboxAddress>? Addresses)
	{
		Addresses = null;
		if (InternetAddressList.TryParse(Text.EmptyIfNull(), out var List))
			Addresses = [.. List.Mailboxes];
		return Addresses is not null;
	}
}
