namespace UniversalMigrator.Extract.Elite.Agents;

// The makers of ids and names for rows that carry none of their own, under the names that the
// agents give them; each hands on to the program's own id maker.

internal abstract partial class Agent<TData, TOptions>
{
	/// <summary>
	/// The empty id, for a row whose parent the source leaves out.
	/// </summary>
	protected static string Guid_Empty { get; } = Guid.Empty.ToString();
}

internal static class Identifiers
{
	internal static class Generator
	{
		public static string NewId() => Frame.NewId();
	}
}

internal static class FeedConstants
{
	internal static class Guids
	{
		public static string Create() => Frame.NewId();
	}
}

internal static class ObjectId
{
	public static string Create() => Frame.NewId();
}

internal static class TextHelpers
{
	/// <summary>
	/// A new random text: the id part of a new id, without its prefix.
	/// </summary>
	public static string RandomString() => Guid.NewGuid().ToString("N");
}
