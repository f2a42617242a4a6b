namespace System.Text.Json;

public static partial class OptionalExtensions
{
	/// <summary>
	/// True when the value is present, giving it in Value; else false and default.
	/// </summary>
	public static bool GetValue<T>(this Optional<T> This, out T Value)
	{
		Value = This.Value;

		return This.IsPresent;
	}
}
