namespace PostSharp.Extensions;

/// <summary>
/// <see cref="IgnoreValuesAttribute"/> for <c>false</c>: a radio button that loses its check does
/// not write back.
/// </summary>
public sealed class IgnoreFalseAttribute : IgnoreValuesAttribute
{
	public IgnoreFalseAttribute() : base(false)
	{
	}
}
