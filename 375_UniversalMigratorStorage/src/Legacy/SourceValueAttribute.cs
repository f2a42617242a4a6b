namespace UniversalMigrator.Storage.Legacy;

/// <summary>
/// Names the value that the source database stores for an enum member.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class SourceValueAttribute(string Value) : Attribute
{
	public string Value { get; } = Value;
}
