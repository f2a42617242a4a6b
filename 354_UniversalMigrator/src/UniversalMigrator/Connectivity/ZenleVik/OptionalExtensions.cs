using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

internal static class OptionalExtensions
{
	/// <summary>
	/// Whether the value is present (a present null included), with the value in Value.
	/// </summary>
	public static bool TryGetValue<T>(this Optional<T> This, out T Value)
	{
		Value = This.Value;
		return This.IsPresent;
	}
}
