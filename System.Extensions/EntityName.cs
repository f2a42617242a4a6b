namespace System;

/// <summary>
/// The name of a person or a company, as read from a single text by <see cref="Parse"/>.
/// </summary>
public record EntityName
{
	private static readonly HashSet<string> CompanyWords = new(StringComparer.InvariantCultureIgnoreCase)
	{
		"inc", "incorporated", "llc", "llp", "lp", "ltd", "limited", "corp", "corporation", "co", "company", "companies",
		"pc", "pa", "plc", "pllc", "gmbh", "group", "associates", "partners", "bank", "trust", "foundation",
		"university", "hospital", "insurance", "services", "department", "agency", "office", "court", "firm",
		"&", "and", "of", "the",
	};

	private static readonly HashSet<string> Prefixes = new(StringComparer.InvariantCultureIgnoreCase)
	{
		"mr", "mrs", "ms", "miss", "mx", "dr", "prof", "hon", "rev", "sir", "fr",
	};

	private static readonly HashSet<string> Suffixes = new(StringComparer.InvariantCultureIgnoreCase)
	{
		"jr", "sr", "ii", "iii", "iv", "v", "esq", "phd", "md", "dds", "cpa",
	};

	/// <summary>
	/// A company when the text holds a word such as "Inc", "LLC", "Bank" or "&amp;", otherwise a
	/// person (see <see cref="ParsePersonName"/>); blank text gives null.
	/// </summary>
	public static EntityName? Parse(string? Input)
	{
		if (Input.IsBlank())
			return null;

		var Words = Input.Split([' ', ',', '.'], StringSplitOptions.RemoveEmptyEntries);
		if (Words.Any(CompanyWords.Contains))
			return new CompanyName { Name = Input.Trim() };

		return ParsePersonName(Input);
	}

	/// <summary>
	/// Reads "First Middle Last" or "Last, First Middle", each with an optional title before the
	/// first name ("Dr.") and an optional suffix at the end ("Jr."); e.g. "Smith, John Paul" gives
	/// First John, Middle Paul, Last Smith. Blank text gives null.
	/// </summary>
	public static PersonName? ParsePersonName(string? Input)
	{
		if (Input.IsBlank())
			return null;

		var Sections = Input.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

		var Suffix = new List<string>();
		// "Smith, John, Jr." and "John Smith, Jr.": a trailing section of suffixes only.
		while (Sections.Length > 1 && Sections[^1].Split(' ', StringSplitOptions.RemoveEmptyEntries).All(IsSuffix))
		{
			Suffix.Insert(0, Sections[^1]);
			Sections = Sections[..^1];
		}

		List<string> Words;
		string Last = "";
		if (Sections.Length >= 2)
		{
			// "Last, First Middle".
			Last = Sections[0];
			Words = Sections[1..].SelectMany(x => x.Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToList();
		}
		else
		{
			Words = Sections.SelectMany(x => x.Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToList();
		}

		while (Words.Count > 1 && IsSuffix(Words[^1]))
		{
			Suffix.Insert(0, Words[^1]);
			Words.RemoveAt(Words.Count - 1);
		}

		var Prefix = new List<string>();
		while (Words.Count > 1 && IsPrefix(Words[0]))
		{
			Prefix.Add(Words[0]);
			Words.RemoveAt(0);
		}

		if (Last.IsBlank() && Words.Count > 1)
		{
			Last = Words[^1];
			Words.RemoveAt(Words.Count - 1);
		}

		return new PersonName
		{
			Prefix = Prefix.JoinSpace(),
			First = Words.FirstOrDefault() ?? "",
			Middle = [.. Words.Skip(1)],
			Last = Last,
			Suffix = Suffix.JoinSpace(),
		};
	}

	/// <summary>
	/// The whole name written out: a company's name, a person's parts first to last ("Dr. John
	/// Paul Smith Jr."); empty for a name with no parts.
	/// </summary>
	public virtual string Full => "";

	private static bool IsPrefix(string Word) => Prefixes.Contains(Word.TrimEnd('.'));

	private static bool IsSuffix(string Word) => Suffixes.Contains(Word.Replace(".", ""));
}

/// <summary>
/// The name of a company.
/// </summary>
public record CompanyName : EntityName
{
	public string Name { get; init; } = "";

	public override string Full => Name;
}

/// <summary>
/// The parts of a person's name; written out by a <see cref="PersonNameFormat"/>.
/// </summary>
public record PersonName : EntityName
{
	public PersonName()
	{
	}

	/// <summary>
	/// Middle may hold several names separated by spaces; null parts count as empty.
	/// </summary>
	public PersonName(string? Last, string? First, string? Middle)
	{
		this.Last = Last ?? "";
		this.First = First ?? "";
		this.Middle = [.. Middle.SplitSpace(StringSplitOptions.RemoveEmptyEntries)];
	}

	public string Prefix { get; init; } = "";

	public string First { get; init; } = "";

	public ImmutableArray<string> Middle { get; init; } = [];

	public string Last { get; init; } = "";

	public string Suffix { get; init; } = "";

	/// <summary>
	/// The middle names joined by spaces.
	/// </summary>
	public string MiddleString() => Middle.IsDefault ? "" : Middle.WhereIsNotBlank().JoinSpace();

	public override string Full => this.Format().AsString(PersonNameFormats.FirstMiddleLast);
}

public static class EntityNames
{
	/// <summary>
	/// A name with no parts; it formats to nothing.
	/// </summary>
	public static EntityName Empty { get; } = new();
}
