namespace System.Reflection;

/// <summary>
/// The date and time that the assembly was built, as its text.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly)]
internal sealed class AssemblyBuildDateAttribute(string Value) : Attribute
{
	public string Value { get; } = Value;
}
