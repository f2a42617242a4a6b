/*
 * Maps codes 0, 1 and 2 to Phone, Website and Email; null or any other value gives Unknown.
 */
namespace UniversalMigrator.Extract.JalmeVan.Legacy;

internal static class PhoneAddressTypes
{
	public static PhoneAddressType Parse(long? Value)
	{
		return Value switch
		{
			0L => PhoneAddressType.Phone,
			1L => PhoneAddressType.Website,
			2L => PhoneAddressType.Email,
			_ => PhoneAddressType.Unknown,
		};
	}
}
