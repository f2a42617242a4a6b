namespace UniversalMigrator.Data.Tables;

/// <summary>
/// How a member of a service record shows: <see cref="JsonDisplayFlags.Optional"/> marks one that the
/// service may leave out.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class JsonDisplayAttribute(JsonDisplayFlags Flags) : Attribute
{
	public JsonDisplayFlags Flags { get; } = Flags;
}

[Flags]
public enum JsonDisplayFlags
{
	None = 0,
	Optional = 1,
}
