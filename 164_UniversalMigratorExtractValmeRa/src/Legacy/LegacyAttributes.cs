namespace UniversalMigrator.Storage.Attributes
{
	/// <summary>
	/// Names the legacy table that a record is read from.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	internal sealed class LegacyTableAttribute(string Name) : Attribute
	{
		public string Name { get; } = Name;
	}

	/// <summary>
	/// Names the legacy column that a property is read from; Sentinel is the stored value that
	/// stands for no value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited = false)]
	internal sealed class LegacyColumnAttribute(string Name) : Attribute
	{
		public string Name { get; } = Name;
		public string? Sentinel { get; init; }
	}
}
