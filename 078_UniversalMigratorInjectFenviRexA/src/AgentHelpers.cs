using System.Linq.Expressions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;

// Helpers the agents call that no part holds; part-local until the store (GetOrThrow with one
// key expression, InvalidEnum and AssertIfInvalid with the valid values listed) and
// System.Extensions (GetConsumingEnumerableFirst with a condition) hold them, as other parts
// call them too.

internal static class StorageAccessExtensions_OneExpression
{
	/// <summary>
	/// <see cref="StorageAccessExtensions_Struct.GetOrThrow"/> with the key read by the expression.
	/// </summary>
	public static TResult GetOrThrow<TSourcePacket, TResultPacket, TResult>(this StorageAccess This, Frame<TSourcePacket> Input, Map_Id_To_Result<TResultPacket, TResult> Results, Expression<Func<Frame<TSourcePacket>, string>> lookKeySelector)
		where TSourcePacket : Packet, new()
		where TResultPacket : Packet, new()
		where TResult : struct
		=> This.GetOrThrow(Input, Results, lookKeySelector.Compile(), lookKeySelector);

	/// <summary>
	/// <see cref="StorageAccessExtensions_Struct.GetIfPresentOrThrow"/> with the key read by the expression.
	/// </summary>
	public static TResult? GetIfPresentOrThrow<TSourcePacket, TResultPacket, TResult>(this StorageAccess This, Frame<TSourcePacket> Input, Map_Id_To_Result<TResultPacket, TResult> Results, Expression<Func<Frame<TSourcePacket>, string>> lookKeySelector)
		where TSourcePacket : Packet, new()
		where TResultPacket : Packet, new()
		where TResult : struct
		=> This.GetIfPresentOrThrow(Input, Results, lookKeySelector.Compile(), lookKeySelector);

	/// <summary>
	/// <see cref="StorageAccess.InvalidEnum{TInput, TValue}(TInput, TValue, Expression{Func{TInput, TValue}}, IEnumerable{TValue})"/>
	/// with the valid values listed.
	/// </summary>
	public static Exception InvalidEnum<TInput, TValue>(this StorageAccess This, TInput Input, TValue Value, Expression<Func<TInput, TValue>> ValueExpression, params TValue[] ValidValues)
		=> This.InvalidEnum(Input, Value, ValueExpression, (IEnumerable<TValue>)ValidValues);

	/// <summary>
	/// <see cref="StorageAccess.AssertIfInvalid{TInput, TValue}(TInput, Func{TInput, TValue}, Expression{Func{TInput, TValue}}, IEnumerable{TValue})"/>
	/// with the value read by the expression.
	/// </summary>
	public static void AssertIfInvalid<TInput, TValue>(this StorageAccess This, TInput Input, Expression<Func<TInput, TValue>> ValueExpression, IEnumerable<TValue> ValidValues)
		=> This.AssertIfInvalid(Input, ValueExpression.Compile(), ValueExpression, ValidValues);
}

internal static class CollectionExtensions_ConsumingWhere
{
	/// <summary>
	/// Takes the first item that meets the condition out of the collection and yields it, again and
	/// again until no item meets it.
	/// </summary>
	public static IEnumerable<T> GetConsumingEnumerableFirst<T>(this ICollection<T> This, Func<T, bool> Predicate)
	{
		while (This.Where(Predicate).Take(1).ToList() is [var Item])
		{
			This.Remove(Item);
			yield return Item;
		}
	}
}

/// <summary>
/// Stand-in e-mail addresses for participants that have none of their own.
/// </summary>
internal static class Aliases
{
	/// <summary>
	/// The guard address that every participant without a usable e-mail is listed under; the
	/// reserved .invalid domain never delivers.
	/// </summary>
	public static string Guard_Dr_Walter() => "dr.walter@guard.invalid";
}

/// <summary>
/// Placeholder start of the address that a matter note gives a user taking part in a
/// communication related to a matter; the participant's id and a closing bracket follow it
/// where the user has no name.
/// </summary>
internal static class W_MatterItemRelatedTo_WhereIs_MatterPacket_WhichIs_CommunicationRelatedEntityPacket
{
	public const string UpnStart = "<user:";
}

/// <summary>
/// As above, for a contact taking part in the communication.
/// </summary>
internal static class W_MatterItemRelatedTo_WhereIs_MatterPacket_WhichIs_CommunicationRelatedEntityPacket_IsFrom_ContactPacket
{
	public const string UpnStart = "<contact:";
}
