namespace PostSharp.Extensions;

/// <summary>
/// <see cref="IgnoreValuesAttribute"/> for <c>null</c>: a view that clears its selection does not
/// write back.
/// </summary>
public sealed class IgnoreNullAttribute : IgnoreValuesAttribute
{
	public IgnoreNullAttribute() : base((object?)null)
	{
	}
}
