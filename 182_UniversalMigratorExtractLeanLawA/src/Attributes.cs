namespace UniversalMigrator.Extract.LeanLaw;

/// <summary>
/// Marks an agent with the fixed id of its implementation.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal sealed class ImplementationAttribute(string Id) : Attribute
{
	public string Id { get; } = Id;
}

/// <summary>
/// Describes the on/off option that an agent property takes: its name, title and description, and
/// whether the option's value, rather than its presence, turns it on.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
internal sealed class ParameterFlagAttribute(string Key) : Attribute
{
	public string Key { get; } = Key;

	public string Name { get; init; } = Key;

	public bool IsValueInterpretedAsEnabled { get; init; }

	public string Title { get; init; } = "";

	public string Description { get; init; } = "";
}
