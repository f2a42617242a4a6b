using System.Linq.Expressions;
using System.Reflection;

namespace UniversalMigrator.Undo.Clio;

// Helpers the agents call that no part holds. GetOrThrow with one key expression is in the store
// (StorageAccessExtensions_Struct).

/// <summary>
/// The parser of a type that can be parsed from text (<see cref="IParsable{TSelf}"/>), or null for
/// a type that cannot.
/// </summary>
internal static class Parsable<T>
{
	public static Func<string, IFormatProvider?, T>? Parse { get; } =
		typeof(T).IsAssignableTo(typeof(IParsable<>).MakeGenericType(typeof(T)))
			? typeof(T).GetMethod(nameof(IParsable<int>.Parse), BindingFlags.Public | BindingFlags.Static, [typeof(string), typeof(IFormatProvider)])?.CreateDelegate<Func<string, IFormatProvider?, T>>()
			: null;
}
