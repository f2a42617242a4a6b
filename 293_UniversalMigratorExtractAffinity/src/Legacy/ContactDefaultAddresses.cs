/*
 * Maps a one-letter code to ContactDefaultAddress without regard to case, so "p" gives Postal,
 * while null, empty or any other text gives Unknown.
 */
namespace UniversalMigrator.Extract.Affinity.Legacy;

internal static class ContactDefaultAddresses
{
	public static ContactDefaultAddress Parse(string Input)
	{
		switch (Input?.ToUpperInvariant())
		{
			case "S":
				return ContactDefaultAddress.Standard;
			case "R":
				return ContactDefaultAddress.Registered;
			case "P":
				return ContactDefaultAddress.Postal;
			default:
				return ContactDefaultAddress.Unknown;
		}
	}
}
