namespace System.Data;

public static class CustomContent
{
	/// <summary>
	/// Follows <see cref="ICustomContent{T}.GetNextContent"/> until the content is no longer an
	/// <see cref="ICustomContent{T}"/>; gives it when it is a T, else default.
	/// </summary>
	public static T? GetContent<T>(this ICustomContent<T> This) => GetContent<T>((object?)This);

	/// <summary>
	/// The content of Value when it is an <see cref="ICustomContent{T}"/> (followed as
	/// <see cref="GetContent{T}(ICustomContent{T})"/>) or itself a T; else default, so callers can
	/// fall back with ??.
	/// </summary>
	public static T? GetContent<T>(object? Value)
	{
		while (Value is ICustomContent<T> Content)
		{
			Value = Content.GetNextContent();
		}

		return Value is T Result ? Result : default;
	}
}
