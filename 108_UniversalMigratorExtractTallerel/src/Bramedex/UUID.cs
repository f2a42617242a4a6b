namespace Bramedex;

/// <summary>
/// New unique identifiers, for records that the service gives none.
/// </summary>
internal static class UUID
{
	/// <summary>A new identifier, different on every call.</summary>
	public static string Next() => Guid.NewGuid().ToString();
}
