/*
 * Sets one member of a frame's original packet through reflection, named by a lambda path. The
 * path is parsed into a stack of members. Every member except the last is read to reach the object
 * that owns the leaf, and the leaf is then written. The frame is returned so that calls can chain.
 */
using System.Linq.Expressions;
using System.Reflection;

namespace UniversalMigrator.Storage;

public static class FrameExtensions_With
{
	/// <summary>
	/// Sets one member of the frame's original packet, named by its path from the packet (e.g.
	/// x => x.Updated.At), and gives the frame back so that the calls chain.
	/// </summary>
	public static Frame<T> With<T, TValue>(this Frame<T> This, Expression<Func<T, TValue>> Member, TValue Value)
		where T : Packet, new()
	{
		var Path = new Stack<MemberInfo>();
		var Current = Member.Body;
		while (Current is UnaryExpression { NodeType: ExpressionType.Convert or ExpressionType.ConvertChecked } Conversion)
			Current = Conversion.Operand;
		while (Current is MemberExpression Access)
		{
			// Conversions are stripped first, as when a value-type member is boxed to match
			// TValue. The walk then goes from the outermost member inward and pushes each one. For
			// x => x.Updated.At, At is pushed and then Updated, so Updated pops first. A path that
			// stops at anything other than the lambda's parameter, or has no members at all, is
			// rejected.
			Path.Push(Access.Member);
			Current = Access.Expression;
		}

		if (Current != Member.Parameters[0] || Path.Count == 0)
			throw new ArgumentException($"{Member} is not a path of members from the packet.", nameof(Member));

		object Target = This.Original;
		while (Path.Count > 1)
		{
			// For a path of one member this loop does not run, and the value is set on the packet
			// itself.
			var Step = Path.Pop();
			// A null member partway along the path stops the call with an exception that names the
			// member and its type.
			Target = GetValue(Step, Target) ?? throw new InvalidOperationException($"{Step.Name} of {Target.GetType().Name} is null.");
		}

		SetValue(Path.Pop(), Target, Value);

		return This;
	}

	/// <summary>
	/// Only properties and fields can be read. Any other kind of member throws
	/// NotSupportedException with that member's name.
	/// </summary>
	private static object? GetValue(MemberInfo Member, object Target) => Member switch
	{
		PropertyInfo Property => Property.GetValue(Target),
		FieldInfo Field => Field.GetValue(Target),
		_ => throw new NotSupportedException(Member.Name),
	};

	/// <summary>
	/// The value is written as an object through PropertyInfo.SetValue or FieldInfo.SetValue, so a
	/// property with no setter fails at run time, not at compile time.
	/// </summary>
	private static void SetValue(MemberInfo Member, object Target, object? Value)
	{
		switch (Member)
		{
			case PropertyInfo Property:
				Property.SetValue(Target, Value);
				break;
			case FieldInfo Field:
				Field.SetValue(Target, Value);
				break;
			default:
				throw new NotSupportedException(Member.Name);
		}
	}
}
