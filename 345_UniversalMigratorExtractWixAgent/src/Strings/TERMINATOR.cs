namespace Strings;

/// <summary>
/// Prefixes of the ids this extractor builds.
/// </summary>
internal static class TERMINATOR
{
	/// <summary>
	/// Leads the ids of contact custom field definitions and of their values.
	/// </summary>
	public const string ContactCustomField = nameof(ContactCustomField);
}
