namespace Attributes;

/// <summary>
/// Names the database table (and schema) that holds the records of a type.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class TableAttribute : Attribute
{
	public TableAttribute()
	{
	}

	public TableAttribute(string Name)
	{
		this.Name = Name;
	}

	public string? Name { get; init; }

	public string? Schema { get; init; }

	/// <summary>Whether the records still map when the table does not exist.</summary>
	public bool IgnoreMissingTable { get; init; }
}
