namespace UniversalMigrator.Storage;

public static class Passwords
{
	/// <summary>
	/// The start of the password a user gets when the source has none; the packet id follows it.
	/// The original prefix is not in this repository, so the id stands alone.
	/// </summary>
	public static string Default => "";
}
