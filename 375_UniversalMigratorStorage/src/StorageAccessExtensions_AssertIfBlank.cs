using System.Linq.Expressions;

namespace UniversalMigrator.Storage;

public static class StorageAccessExtensions_AssertIfBlank
{
	/// <summary>
	/// <see cref="StorageAccess.AssertIfBlank{TInput}(TInput, Func{TInput, string}, Expression{Func{TInput, string}})"/>
	/// with the value read by the expression.
	/// </summary>
	public static void AssertIfBlank<TInput>(this StorageAccess This, TInput Input, Expression<Func<TInput, string>> ValueExpression)
		=> This.AssertIfBlank(Input, ValueExpression.Compile(), ValueExpression);
}
