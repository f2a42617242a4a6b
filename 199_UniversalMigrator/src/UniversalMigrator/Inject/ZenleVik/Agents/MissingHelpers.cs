using System.Linq.Expressions;
using System.Text.Json;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

// Helpers the agents call that no part holds; part-local until System.Extensions
// (GetConsumingEnumerableFirst with a condition, the Optional conversions) holds them, as other
// parts call them too. GetOrThrow and GetIfPresentOrThrow with one key expression and
// AssertIfInvalid with an expression alone are in the store; the forms with the results last stay
// here, as only this part calls them.

internal static class StorageAccessExtensions_OneExpression
{
	/// <summary>
	/// The store's GetOrThrow with one key expression, with the results last and the key read by an
	/// expression on the frame.
	/// </summary>
	public static TResult GetOrThrow<TSourcePacket, TResultPacket, TResult>(this StorageAccess This, Frame<TSourcePacket> Input, Expression<Func<Frame<TSourcePacket>, string>> ValueExpression, Map_Id_To_Result<TResultPacket, TResult> Results)
		where TSourcePacket : Packet, new()
		where TResultPacket : Packet, new()
		where TResult : struct
		=> This.GetOrThrow(Input, Results, ValueExpression);

	/// <summary>
	/// As above with the key read by an expression on the final packet.
	/// </summary>
	public static TResult GetOrThrow<TSourcePacket, TResultPacket, TResult>(this StorageAccess This, Frame<TSourcePacket> Input, Expression<Func<TSourcePacket, string>> ValueExpression, Map_Id_To_Result<TResultPacket, TResult> Results)
		where TSourcePacket : Packet, new()
		where TResultPacket : Packet, new()
		where TResult : struct
	{
		var Frame = Expression.Parameter(typeof(Frame<TSourcePacket>), ValueExpression.Parameters[0].Name);
		var Body = new ParameterReplacer(ValueExpression.Parameters[0], Expression.Property(Frame, nameof(Frame<TSourcePacket>.Final))).Visit(ValueExpression.Body);
		return This.GetOrThrow(Input, Results, Expression.Lambda<Func<Frame<TSourcePacket>, string>>(Body, Frame));
	}

	private sealed class ParameterReplacer(ParameterExpression From, Expression To) : ExpressionVisitor
	{
		protected override Expression VisitParameter(ParameterExpression Node) => Node == From ? To : base.VisitParameter(Node);
	}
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

internal static class OptionalConversions
{
	/// <summary>
	/// The value as a present Optional.
	/// </summary>
	public static Optional<T> ToOptional<T>(this T This) => new(This);

	/// <summary>
	/// Absent when the text is null or blank, else unchanged.
	/// </summary>
	public static Optional<string> BlankIsMissing(this Optional<string> This) => This.IsPresent && This.Value.IsBlank() ? default : This;

	/// <summary>
	/// Absent when the value is null, else unchanged.
	/// </summary>
	public static Optional<T?> NullIsMissing<T>(this Optional<T?> This) where T : struct => This.IsPresent && This.Value is null ? default : This;
}

/// <summary>
/// Texts the agents log or send.
/// </summary>
internal static class ZenleVik_Constants
{
	public const string Backup_Zip_Entry_Meta_Created_At_is_greater_than_Updated_At__Ignoring = "Backup zip entry meta: Created_At is greater than Updated_At; ignoring";
}

/// <summary>
/// The participant roles of a matter that no packet names class holds.
/// </summary>
internal static class MatterParticipantsPacketKindNames
{
	public static string BillingContact { get; } = nameof(BillingContact);
}
