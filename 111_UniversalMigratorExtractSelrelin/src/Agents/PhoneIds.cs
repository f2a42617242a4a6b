namespace UniversalMigrator.Extract.Selrelin.Agents;

/// <summary>
/// The parts that tell a contact's phone numbers apart in their ids.
/// </summary>
internal static class PhoneIds
{
	/// <summary>
	/// The contact's first main phone.
	/// </summary>
	public static string AppTo1stMainPhoneId() => "Phone1";

	/// <summary>
	/// The contact's second main phone.
	/// </summary>
	public static string AppTo2ndMainPhoneId() => "Phone2";
}
