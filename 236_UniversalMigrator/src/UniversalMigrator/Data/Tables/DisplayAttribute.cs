// Written for this part: the JSON records name a column's title, its kind of value and how far the
// extraction carries it; no part holds these, and only this part uses them.
namespace UniversalMigrator.Data.Tables;

/// <summary>
/// The kind of value a displayed column holds.
/// </summary>
public enum Taxonomies
{
	None,
	Id,
	Amount,
	Ordinal,
	IsDefault,
}

/// <summary>
/// How far a displayed column's value is carried: only loaded from the source, or shown as an
/// equivalent in the preview.
/// </summary>
public enum Statuses
{
	Loaded,
	EquivalentPreview,
}

/// <summary>
/// Names the column a property is shown under, with the kind of value and its status.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
public sealed class DisplayAttribute(string Name, Taxonomies Taxonomy, Statuses Status) : Attribute
{
	public DisplayAttribute(string Name, Statuses Status)
		: this(Name, Taxonomies.None, Status)
	{
	}

	public string Name { get; } = Name;
	public Taxonomies Taxonomy { get; } = Taxonomy;
	public Statuses Status { get; } = Status;
}
