// The subjects that the contact agent gives a contact's addresses, phone numbers, e-mail and web
// addresses: their text is not in this repository, so each name gives its own.
namespace UniversalMigrator.Extract.NorveVex.Agents;

internal static class AddressPacketSubject
{
	public static string Mailing { get; } = nameof(Mailing);
	public static string Residential { get; } = nameof(Residential);
	public static string Secondary { get; } = nameof(Secondary);
	public static string Consulate { get; } = nameof(Consulate);
	public static string Mobile { get; } = nameof(Mobile);
	public static string Domestic { get; } = nameof(Domestic);
	public static string Office { get; } = nameof(Office);
	public static string Fax { get; } = nameof(Fax);
	public static string Email1 { get; } = nameof(Email1);
	public static string Email2 { get; } = nameof(Email2);
	public static string Website { get; } = nameof(Website);
}
