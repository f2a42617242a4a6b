using System.Reflection;

namespace System.Linq.Expressions;

public static partial class ExpressionExtensions
{
	/// <summary>
	/// Builds a lambda that reads a chain of properties from a value of the given type, e.g. the path
	/// Final, Matter, Id over Frame&lt;T&gt; gives x =&gt; x.Final.Matter.Id, typed as
	/// Expression&lt;Func&lt;Frame&lt;T&gt;, string&gt;&gt;.
	/// </summary>
	public static LambdaExpression CreatePropertyAccessExpression(Type Type, IEnumerable<PropertyInfo> Path)
	{
		var Parameter = Expression.Parameter(Type, "x");
		Expression Body = Parameter;
		foreach (var Property in Path)
			Body = Expression.Property(Body, Property);

		return Expression.Lambda(Body, Parameter);
	}
}
