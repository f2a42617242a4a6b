namespace UniversalMigrator.Extract.MerusCase.Agents;

internal static class ExtendedEnumerable
{
	/// <summary>
	/// The values given, in their order.
	/// </summary>
	public static ImmutableArray<T> Return<T>(params T[] Values) => [.. Values];
}
