using System.Linq.Expressions;

namespace UniversalMigrator.Storage;

/// <summary>
/// Provides the checks of <see cref="StorageAccess"/> with the value read by the expression or the
/// valid values listed
/// </summary>
public static class StorageAccessExtensions_Values
{
	/// <summary>
	/// <see cref="StorageAccess.AssertIfInvalid{TInput, TValue}(TInput, Func{TInput, TValue}, Expression{Func{TInput, TValue}}, IEnumerable{TValue})"/>
	/// with the value read by the expression; the valid values may be listed or given as one sequence
	/// </summary>
	public static void AssertIfInvalid<TInput, TValue>(this StorageAccess This, TInput Input, Expression<Func<TInput, TValue>> ValueExpression, params IEnumerable<TValue> ValidValues)
		=> This.AssertIfInvalid(Input, ValueExpression.Compile(), ValueExpression, ValidValues);

	/// <summary>
	/// <see cref="StorageAccess.InvalidEnum{TInput, TValue}(TInput, TValue, Expression{Func{TInput, TValue}}, IEnumerable{TValue})"/>
	/// with the valid values listed
	/// </summary>
	public static Exception InvalidEnum<TInput, TValue>(this StorageAccess This, TInput Input, TValue Value, Expression<Func<TInput, TValue>> ValueExpression, params TValue[] ValidValues)
		=> This.InvalidEnum(Input, Value, ValueExpression, (IEnumerable<TValue>)ValidValues);

	/// <summary>
	/// <see cref="FrameExceptions.InvalidEnum{T}(T, IEnumerable{T}, string)"/> for a value already read
	/// (a switch's pattern variable), with no expression to name a column by: the error names the
	/// value as the caller wrote it
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static Exception InvalidEnum<TInput, TValue>(this StorageAccess This, TInput Input, TValue Value, IEnumerable<TValue> ValidValues, [System.Runtime.CompilerServices.CallerArgumentExpression(nameof(Value))] string? Property = null)
	{
		Input.Ignore();
		return FrameExceptions.InvalidEnum(Value, ValidValues, Property);
	}
}
