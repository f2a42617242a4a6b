namespace System.Data;

/// <summary>
/// A reader and its column layout, taken once per result and handed to the row parser for every
/// row. Derived contexts add what their parser needs and copy these three members from
/// <see cref="Create(IDataReader)"/>.
/// </summary>
public record DataReaderParserContext : DisplayRecord
{
	/// <summary>
	/// The reader, positioned on the row being parsed.
	/// </summary>
	public required IDataReader DataReader { get; init; }

	/// <summary>
	/// The column names of the result, matched ignoring case as the readers do.
	/// </summary>
	public required ImmutableHashSet<string> ColumnNames { get; init; }

	/// <summary>
	/// The column names by ordinal.
	/// </summary>
	public required ImmutableArray<string> ColumnPositions { get; init; }

	public static DataReaderParserContext Create(IDataReader Input)
	{
		var Positions = new string[Input.FieldCount];
		for (var I = 0; I < Positions.Length; I++)
		{
			Positions[I] = Input.GetName(I);
		}

		return new()
		{
			DataReader = Input,
			ColumnNames = Positions.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase),
			ColumnPositions = [.. Positions],
		};
	}
}
