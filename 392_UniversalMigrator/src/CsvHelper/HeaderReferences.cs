namespace CsvHelper;

/// <summary>
/// Builds <see cref="HeaderReference"/> values.
/// </summary>
public static class HeaderReferences
{
	/// <summary>
	/// A reference by name to the first of the column's candidate header names that a row has, the
	/// primary name first (see <see cref="HeaderNamesReference"/>).
	/// </summary>
	public static HeaderReference FromColumn(this ImmutableArray<string> Column) => new HeaderNamesReference
	{
		Name = Column.FirstOrDefault(),
		Names = Column,
	};
}

/// <summary>
/// A column known by several candidate header names, tried in order; <see cref="HeaderReference.Name"/>
/// is the first of them.
/// </summary>
public record HeaderNamesReference : HeaderReference
{
	public ImmutableArray<string> Names { get; init; } = [];
}
