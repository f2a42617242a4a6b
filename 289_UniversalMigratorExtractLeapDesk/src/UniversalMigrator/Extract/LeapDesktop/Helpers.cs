namespace UniversalMigrator.Extract.LeapDesktop;

/// <summary>
/// The empty text, for fields that have no value.
/// </summary>
internal static class StaticHelpers
{
	public const string Empty = "";
}

internal static class Util
{
	internal static class Numbers
	{
		/// <summary>
		/// A random non-negative number, new on each call.
		/// </summary>
		public static int RandomInt() => System.Random.Shared.Next();
	}
}

internal static class CNullable
{
	/// <summary>
	/// A new GUID as text, for records whose source carries no id.
	/// </summary>
	public static string NewGuidString() => $"{Guid.NewGuid()}";
}

internal static class R
{
	/// <summary>
	/// A random text, new on each read, for records whose source carries no id or text.
	/// </summary>
	public static string Random_Text => Guid.NewGuid().ToString("N");
}

internal static class Error
{
	/// <summary>
	/// For a branch that the data should never reach: it throws.
	/// </summary>
	public static string ShouldNotBeCalled() => throw new InvalidOperationException("A value that should always be present is missing.");
}

internal static class EnumerableHelpers
{
	/// <summary>
	/// The items of each sequence in turn, as one sequence.
	/// </summary>
	public static IEnumerable<T> SelectMany<T>(IEnumerable<IEnumerable<T>> Input) => Input.SelectMany(x => x);
}

internal abstract partial class Agent<TData, TOptions>
{
	/// <summary>
	/// The id of a type: its name, e.g. "CustomPrecedentCache".
	/// </summary>
	protected static string idof<T>() => typeof(T).Name;

	/// <summary>
	/// Stops the item when the condition does not hold.
	/// </summary>
	protected static void Ensure(bool Condition)
	{
		if (!Condition)
			throw new InvalidOperationException("The record lacks a value that its id is built from.");
	}

	protected static Frame<ArInvoicePacket> new_ArInvoicePacket() => new();

	protected static Frame<ArInvoiceRelatedEntityPacket> new_ArInvoiceRelatedEntityPacket() => new();
}
