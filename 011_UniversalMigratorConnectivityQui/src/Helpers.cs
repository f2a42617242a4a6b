namespace UniversalMigrator.Connectivity.Quickbooks;

/// <summary>
/// Content types of the request bodies that the endpoints send.
/// </summary>
internal static class HttpContentTypes
{
	public const string ApplicationJson = "application/json";
	public const string ApplicationOctet = "application/octet-stream";
}

/// <summary>
/// The separators that the hand-written record texts put between members.
/// </summary>
internal static class TextHelper
{
	public const string Comma = ",";
	public const string Space = " ";
}

internal static class ArrayExtensions
{
	/// <summary>
	/// The item at Index, or default when the array is null or shorter.
	/// </summary>
	public static T? TryGetValue<T>(this T[]? This, int Index) => This is not null && Index >= 0 && Index < This.Length ? This[Index] : default;
}
