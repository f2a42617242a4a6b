namespace System;

/// <summary>
/// Writes a name in several forms, e.g. to find a person by any way their name may be written.
/// </summary>
public class EntityNameFormatter
{
	public required ImmutableArray<PersonNameFormat> PersonNameFormats { get; init; }

	/// <summary>
	/// The company's name, or the person's name in each format with and without title and suffix;
	/// each text once, blank ones left out.
	/// </summary>
	public IEnumerable<string> Format(EntityName Name)
	{
		IEnumerable<string> Output = Name switch
		{
			CompanyName Company => [Company.Name.Trim()],
			PersonName Person => PersonNameFormats.SelectMany(x => new[]
			{
				x.FormatName(Person),
				x.FormatName(Person, PersonNameFields.First | PersonNameFields.Middle | PersonNameFields.Last),
				x.FormatName(Person, PersonNameFields.First | PersonNameFields.Last),
			}),
			_ => [],
		};

		return Output.WhereIsNotBlank().Distinct();
	}
}

public static class EntityNameFormatters
{
	/// <summary>
	/// First-name-first and last-name-first forms.
	/// </summary>
	public static EntityNameFormatter Default { get; } = new()
	{
		PersonNameFormats = [System.PersonNameFormats.FirstMiddleLast, System.PersonNameFormats.LastFirstMiddle],
	};
}
