namespace CYNOVIA.Clio.Http;

internal static class ObjectCastExtensions
{
	/// <summary>
	/// The object as T; throws InvalidCastException when it is not a T.
	/// </summary>
	public static T Cast<T>(this object? This) => (T)This!;
}
