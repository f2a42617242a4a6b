namespace PostSharp.Extensions;

/// <summary>
/// Values for <see cref="IgnoreValuesAttribute"/> that stand for a kind of write rather than one
/// literal.
/// </summary>
public enum IgnoredValues
{
	/// <summary>
	/// The write a view makes when it resets the property.
	/// </summary>
	Reset,
}
