using System.Linq.Expressions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Galnonix;

// Part-local until the store holds GetOrThrow and GetIfPresentOrThrow with one key expression,
// which other parts (035, 168) call too.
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
}

/// <summary>
/// Texts the loaders put together.
/// </summary>
internal static class Constants
{
	/// <summary>
	/// Starts the name of a new timekeeper's fee account, which goes on with the timekeeper's code.
	/// </summary>
	public const string TimeAndFeeDefaultFeeNamePrefix = "Fees - ";
}
