using System.Linq.Expressions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;

// Helpers the agents call that no part holds; part-local until System.Extensions
// (GetConsumingEnumerableFirst with a condition) holds them, as other parts call them too.
// GetOrThrow with one key expression, InvalidEnum and AssertIfInvalid with the valid values
// listed are in the store.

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
