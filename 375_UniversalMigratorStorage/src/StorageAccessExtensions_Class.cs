using System.Linq.Expressions;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Storage;

/// <summary>
/// Provides extension methods for <see cref="StorageAccess"/>
/// </summary>
public static class StorageAccessExtensions_Class
{
	/// <summary>
	/// Gets a value that is required to exist not existing
	/// </summary>
	/// <typeparam name="TSourcePacket">The type of packet to get the result id from</typeparam>
	/// <typeparam name="TResultPacket">The type of packet to get the result from</typeparam>
	/// <typeparam name="TResult">The type of the result</typeparam>
	/// <param name="This">The storage access instance</param>
	/// <param name="Input">The frame of the <typeparamref name="TSourcePacket"/> to get the key value from</param>
	/// <param name="Results">The results to get the value from</param>
	/// <param name="ValueFunc">The value getter</param>
	/// <param name="ValueExpression">The expression to get the value</param>
	/// <returns>The value</returns>
	public static TResult GetOrThrow<TSourcePacket, TResultPacket, TResult>
	(
		this StorageAccess This,
		Frame<TSourcePacket> Input,
		Map_Id_To_Result<TResultPacket, TResult> Results,
		Func<Frame<TSourcePacket>, string> ValueFunc,
		Expression<Func<Frame<TSourcePacket>, string>> ValueExpression
	)
		where TSourcePacket : Packet, new()
		where TResultPacket : Packet, new()
		where TResult : class
	{
		// The key is read once and captured, so the missing-result error reports the exact key
		// that failed the lookup.
		string Value = ValueFunc.Invoke(Input);
		// The exception factory runs only when the lookup fails, so the column and table names are
		// resolved just on the error path.
		return Results.Id_To_Value.GetOrThrow(Value,
			(x) => This.MissingResult<TSourcePacket, TResultPacket>(Value, ValueExpression));
	}

	/// <summary>
	/// Gets a value that is not required to exist not existing
	/// Throws if something else went wrong
	/// </summary>
	/// <typeparam name="TSourcePacket">The type of packet to get the result id from</typeparam>
	/// <typeparam name="TResultPacket">The type of packet to get the result from</typeparam>
	/// <typeparam name="TResult">The type of the result</typeparam>
	/// <param name="This">The storage access instance</param>
	/// <param name="Input">The frame of the <typeparamref name="TSourcePacket"/> to get the key value from</param>
	/// <param name="Results">The results to get the value from</param>
	/// <param name="ValueFunc">The value getter</param>
	/// <param name="ValueExpression">The expression to get the value</param>
	/// <returns>The value</returns>
	public static TResult? GetIfPresentOrThrow<TSourcePacket, TResultPacket, TResult>
	(
		this StorageAccess This,
		Frame<TSourcePacket> Input,
		Map_Id_To_Result<TResultPacket, TResult> Results,
		Func<Frame<TSourcePacket>, string> ValueFunc,
		Expression<Func<Frame<TSourcePacket>, string>> ValueExpression
	)
		where TSourcePacket : Packet, new()
		where TResultPacket : Packet, new()
		where TResult : class
	{
		// The key is read once and captured so the lookup and any error refer to the same value.
		string Value = ValueFunc.Invoke(Input);
		// An absent key yields null instead of throwing; the factory is only invoked for the
		// failures the map treats as errors.
		return Results.Id_To_Value.GetIfPresentOrThrow(Value,
			(x) => This.MissingResult<TSourcePacket, TResultPacket>(Value, ValueExpression));
	}

	/// <summary>
	/// <see cref="GetOrThrow{TSourcePacket, TResultPacket, TResult}(StorageAccess, Frame{TSourcePacket}, Map_Id_To_Result{TResultPacket, TResult}, Func{Frame{TSourcePacket}, string}, Expression{Func{Frame{TSourcePacket}, string}})"/>
	/// with the key read by the expression
	/// </summary>
	public static TResult GetOrThrow<TSourcePacket, TResultPacket, TResult>(this StorageAccess This, Frame<TSourcePacket> Input, Map_Id_To_Result<TResultPacket, TResult> Results, Expression<Func<Frame<TSourcePacket>, string>> ValueExpression)
		where TSourcePacket : Packet, new()
		where TResultPacket : Packet, new()
		where TResult : class
		=> This.GetOrThrow(Input, Results, ValueExpression.Compile(), ValueExpression);

	/// <summary>
	/// <see cref="GetIfPresentOrThrow{TSourcePacket, TResultPacket, TResult}(StorageAccess, Frame{TSourcePacket}, Map_Id_To_Result{TResultPacket, TResult}, Func{Frame{TSourcePacket}, string}, Expression{Func{Frame{TSourcePacket}, string}})"/>
	/// with the key read by the expression
	/// </summary>
	public static TResult? GetIfPresentOrThrow<TSourcePacket, TResultPacket, TResult>(this StorageAccess This, Frame<TSourcePacket> Input, Map_Id_To_Result<TResultPacket, TResult> Results, Expression<Func<Frame<TSourcePacket>, string>> ValueExpression)
		where TSourcePacket : Packet, new()
		where TResultPacket : Packet, new()
		where TResult : class
		=> This.GetIfPresentOrThrow(Input, Results, ValueExpression.Compile(), ValueExpression);
}
