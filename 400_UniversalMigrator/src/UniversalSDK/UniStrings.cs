namespace UniversalSDK;

/// <summary>
/// The fixed texts that the LawCloud document lookup uses. The original class is not in this
/// repository; these are worked out from its callers.
/// </summary>
internal static class UniStrings
{
	/// <summary>
	/// What a lookup gives when no document is found: blank, so the caller's IsNotNullOrEmpty check
	/// skips it.
	/// </summary>
	public static string File => string.Empty;

	/// <summary>
	/// Labels of a contact's primary and additional document when the contact has no details text.
	/// </summary>
	public static string File_1 => "File 1";
	public static string File_2 => "File 2";

	/// <summary>
	/// Record types that begin a stored document's file name, "{RecordType}_{RecordId}_*".
	/// </summary>
	public static string CTPrimaryDocument => "CTPrimaryDocument";
	public static string CTAdditionalDocument => "CTAdditionalDocument";
	public static string CTActivityDocument => "CTActivityDocument";

	/// <summary>
	/// The record id's last three digits, zero-padded, so 5 gives "005" and the folder 5/0/0.
	/// </summary>
	public static string N0 => "000";
}

/// <summary>
/// The value that stands for an absent text.
/// </summary>
internal static class EmptyToken
{
	public static string Value => string.Empty;
}
