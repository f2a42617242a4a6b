using System.Linq.Expressions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.CenterBase.Agents;

// Helpers the agents call that no part holds; part-local until the store (UserPacket.IsActive and
// MissingUser) and System.Extensions (GetConsumingEnumerableFirst with a condition) hold them, as
// other parts call them too. GetOrThrow with one key expression is in the store
// (StorageAccessExtensions_Class).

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

internal static class UserPacketExtensions
{
	/// <summary>
	/// The user's state as the user import reads it: "Active" or "Inactive".
	/// </summary>
	public static string IsActive(this UserPacket This) => This.Status == PacketStatus.Active ? "Active" : "Inactive";

	/// <summary>
	/// The error for a user that is still not found after it was added.
	/// </summary>
	public static Exception MissingUser(this UserPacket This, string? Email) => new InvalidOperationException($"The user {Email} ({This.Id}) was not found after it was added.");
}

/// <summary>
/// Words that name where an address is used, as field labels carry them.
/// </summary>
internal static class LabelKeywords
{
	public static string Primary() => "Primary";
	public static string Work() => "Work";
	public static string Home() => "Home";
	public static string Bill() => "Bill";
	public static string Mobile() => "Mobile";
	public static string Other() => "Other";
}
