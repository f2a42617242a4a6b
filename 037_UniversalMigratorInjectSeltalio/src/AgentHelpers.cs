using System.Linq.Expressions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Seltalio;

// Helpers and names the agents call that no part holds; part-local until System.Extensions
// (GetConsumingEnumerableFirst with a condition) holds them, as other parts call them too.
// GetOrThrow and AssertIfInvalid with one key expression are in the store, ParseValue.AsEmailAddresses
// in System.Extensions.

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
/// The code and log text of the error for an account that has no contact.
/// </summary>
internal static class Constants
{
	public const string ExceptionCode_1400_Account_Missing_Contact = "1400";
	public const string ExceptionLog_1400_Account_Missing_Contact = "The account has no contact.";
}
