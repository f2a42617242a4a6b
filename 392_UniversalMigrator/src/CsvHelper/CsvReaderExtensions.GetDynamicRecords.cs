namespace CsvHelper;

/// <summary>
/// Reads a <see cref="CsvReader"/> as <see cref="DynamicCsv"/> rows.
/// </summary>
public static class CsvReaderExtensions
{
	/// <summary>
	/// The header row: when <paramref name="first"/> is true the header the reader took from the
	/// file's first line, else the fields of the next record. Null when there is none.
	/// </summary>
	public static DynamicCsv? GetDynamicCsvHeader(this CsvReader This, bool first)
	{
		IReadOnlyList<string>? Names = first ? This.Headers : (This.Read() ? GetFields(This) : null);
		if (Names is null || Names.Count == 0)
		{
			return null;
		}

		return new DynamicCsv
		{
			IndexToHeaders = GetIndexToHeaders(Names),
			Values = [.. Names],
		};
	}

	/// <summary>
	/// The remaining records, each with the header names (see <see cref="GetDynamicCsvHeader"/>);
	/// records whose fields are all blank are left out when <paramref name="skipBlank"/> is true.
	/// </summary>
	public static IEnumerable<DynamicCsv> GetDynamicRecords(this CsvReader This, bool first, bool skipBlank)
	{
		var IndexToHeaders = This.GetDynamicCsvHeader(first)?.IndexToHeaders ?? ImmutableDictionary<int, string>.Empty;

		while (This.Read())
		{
			var Values = GetFields(This);
			if (skipBlank && Values.All(x => x.IsBlank()))
			{
				continue;
			}

			yield return new DynamicCsv
			{
				IndexToHeaders = IndexToHeaders,
				Values = Values,
			};
		}
	}

	private static ImmutableArray<string> GetFields(CsvReader This) =>
		[.. Enumerable.Range(0, This.FieldCount).Select(This.GetString)];

	private static ImmutableDictionary<int, string> GetIndexToHeaders(IReadOnlyList<string> Names) =>
		Names.Select((Name, Index) => (Name, Index)).ToImmutableDictionary(x => x.Index, x => x.Name);
}
