using System.Linq.Expressions;
using System.Reflection;

namespace UniversalMigrator.Undo.Clio;

// Helpers the agents call that no part holds; part-local until the store holds GetOrThrow with one
// key expression, which other parts (035, 059, 078, 168, 401) call too.

internal static class StorageAccessExtensions_OneExpression
{
	/// <summary>
	/// <see cref="StorageAccessExtensions_Struct.GetOrThrow"/> with the key read by the expression.
	/// </summary>
	public static TResult GetOrThrow<TSourcePacket, TResultPacket, TResult>(this StorageAccess This, Frame<TSourcePacket> Input, Map_Id_To_Result<TResultPacket, TResult> Results, Expression<Func<Frame<TSourcePacket>, string>> ValueExpression)
		where TSourcePacket : Packet, new()
		where TResultPacket : Packet, new()
		where TResult : struct
		=> This.GetOrThrow(Input, Results, ValueExpression.Compile(), ValueExpression);
}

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
