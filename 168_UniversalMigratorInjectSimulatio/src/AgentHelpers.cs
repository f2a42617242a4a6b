using System.Linq.Expressions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

// Forms of the store's checks that the agents call and no part holds; part-local until the store
// holds them (GetOrThrow with one key expression is called by other parts too).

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
	/// with the value read by the expression and the valid values listed.
	/// </summary>
	public static void AssertIfInvalid<TInput, TValue>(this StorageAccess This, TInput Input, Expression<Func<TInput, TValue>> ValueExpression, params TValue[] ValidValues)
		=> This.AssertIfInvalid(Input, ValueExpression.Compile(), ValueExpression, (IEnumerable<TValue>)ValidValues);

	/// <summary>
	/// <see cref="StorageAccess.AssertIfInvalid{TInput, TValue}(TInput, TValue, Expression{Func{TInput, TValue}}, IEnumerable{TValue})"/>
	/// with the valid values listed.
	/// </summary>
	public static void AssertIfInvalid<TInput, TValue>(this StorageAccess This, TInput Input, TValue Value, Expression<Func<TInput, TValue>> ValueExpression, params TValue[] ValidValues)
		=> This.AssertIfInvalid(Input, Value, ValueExpression, (IEnumerable<TValue>)ValidValues);
}

/// <summary>
/// The kinds of damages the simulated target keeps.
/// </summary>
internal static class DamagePacketKind
{
	public const string Operating = nameof(Operating);
	public const string Bankruptcy = nameof(Bankruptcy);
	public const string Analytical = nameof(Analytical);
}
