namespace PostSharp.Extensions;

/// <summary>
/// Marks a model property (or its setter) whose writes of the given values are to be dropped, e.g.
/// the false that WPF writes back to a radio button that loses its check, or the null a view writes
/// while its options list is rebuilt. The project's own aspect; nothing is woven and nothing reads it
/// here, so the setter takes every value: the attribute only keeps the values it was given.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, Inherited = true)]
public class IgnoreValuesAttribute : Attribute
{
	/// <summary>
	/// <c>[IgnoreValues(null)]</c> names the null value (the array itself is null then);
	/// <c>[IgnoreValues]</c> names none.
	/// </summary>
	public IgnoreValuesAttribute(params object?[]? Values)
	{
		this.Values = Values ?? [null];
	}

	/// <summary>
	/// The values whose writes are ignored.
	/// </summary>
	public object?[] Values { get; }
}
