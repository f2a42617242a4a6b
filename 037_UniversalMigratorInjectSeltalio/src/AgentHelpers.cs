using System.Linq.Expressions;
using System.Net.Mail;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Seltalio;

// Helpers and names the agents call that no part holds; part-local until the store (GetOrThrow and
// AssertIfInvalid with one key expression) and System.Extensions (GetConsumingEnumerableFirst with a
// condition, ParseValue.AsEmailAddresses) hold them, as other parts call them too.

internal static class StorageAccessExtensions_OneExpression
{
	/// <summary>
	/// <see cref="StorageAccessExtensions_Class.GetOrThrow"/> with the key read by the expression.
	/// </summary>
	public static TResult GetOrThrow<TSourcePacket, TResultPacket, TResult>(this StorageAccess This, Frame<TSourcePacket> Input, Map_Id_To_Result<TResultPacket, TResult> Results, Expression<Func<Frame<TSourcePacket>, string>> ValueExpression)
		where TSourcePacket : Packet, new()
		where TResultPacket : Packet, new()
		where TResult : class
		=> This.GetOrThrow(Input, Results, ValueExpression.Compile(), ValueExpression);

	/// <summary>
	/// <see cref="StorageAccessExtensions_Class.GetIfPresentOrThrow"/> with the key read by the expression.
	/// </summary>
	public static TResult? GetIfPresentOrThrow<TSourcePacket, TResultPacket, TResult>(this StorageAccess This, Frame<TSourcePacket> Input, Map_Id_To_Result<TResultPacket, TResult> Results, Expression<Func<Frame<TSourcePacket>, string>> ValueExpression)
		where TSourcePacket : Packet, new()
		where TResultPacket : Packet, new()
		where TResult : class
		=> This.GetIfPresentOrThrow(Input, Results, ValueExpression.Compile(), ValueExpression);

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

internal static class ParseValueExtensions
{
	/// <summary>
	/// The addresses in the text (several separated by commas); none when the text is blank or does
	/// not read as addresses.
	/// </summary>
	public static IEnumerable<MailAddress> AsEmailAddresses(this ParseValue This)
	{
		var Addresses = new MailAddressCollection();
		if (This.Value.IsNotBlank())
		{
			try
			{
				Addresses.Add(This.Value);
			}
			catch (FormatException e)
			{
				e.Ignore();
				Addresses.Clear();
			}
		}
		return Addresses;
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
