namespace UniversalMigrator.Extract.FenviRex.Agents;

/// <summary>
/// Display texts of the extractor's records.
/// </summary>
internal static class SR
{
	/// <summary>
	/// Subject of a contact's mailing address.
	/// </summary>
	public static string ContactPostalAddressMailingAddressTitle => "Mailing Address";

	/// <summary>
	/// Subject of a contact's physical (delivery) address.
	/// </summary>
	public static string ContactPostalAddressDeliveryAddressTitle => "Delivery Address";
}
