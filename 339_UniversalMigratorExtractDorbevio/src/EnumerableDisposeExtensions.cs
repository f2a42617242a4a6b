namespace UniversalMigrator.Extract.Dorbevio;

internal static class EnumerableDisposeExtensions
{
	/// <summary>
	/// Disposes every item of the list (the images that a document's pages were drawn from).
	/// </summary>
	public static void Dispose<T>(this IEnumerable<T> This) where T : IDisposable
	{
		foreach (var Item in This)
		{
			Item.Dispose();
		}
	}
}
